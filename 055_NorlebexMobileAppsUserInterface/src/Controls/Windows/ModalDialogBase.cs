/*
 * Serves as the base for modal dialogs, storing whether a click dismisses the dialog and raising
 * DialogClosed when a subclass reports closing through NotifyDialogClosed.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public abstract class ModalDialogBase : IModalDialog
    {        
        #region Fields

        /// <summary>
        /// Defaults to true; this class only stores the flag, and implementations decide how to
        /// honour it.
        /// </summary>
        private bool _dismissOnClick = true;

        #endregion

        #region Constructors

        protected ModalDialogBase()
        { }

        #endregion

        #region Events

        public event EventHandler DialogClosed;

        #endregion

        #region Properties

        public bool DismissOnClick
        {
            get { return _dismissOnClick; }
            set { _dismissOnClick = value; }
        }

        #endregion

        #region Methods

        public abstract void ShowDialog();

        public abstract void DismissDialog();

        protected void NotifyDialogClosed()
        {
            DialogClosed.Notify(this, EventArgs.Empty);            
        }

        #endregion
    }
}
