/*
 * Base for modal dialogs: subclasses implement showing and dismissing, and call NotifyDialogClosed
 * to raise DialogClosed. DismissOnClick is only stored here and starts as true.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    ///   Base class for any modal dialog.
    /// </summary>
    public abstract class ModalDialogBase : IModalDialog
    {
        private bool _dismissOnClick = true;

        protected ModalDialogBase()
        {
        }

        public bool DismissOnClick
        {
            get { return _dismissOnClick; }
            set { _dismissOnClick = value; }
        }

        public event EventHandler DialogClosed;

        public abstract void ShowDialog();

        public abstract void DismissDialog();

        /// <summary>
        /// Raises DialogClosed with this dialog as sender and empty event arguments.
        /// </summary>
        protected void NotifyDialogClosed()
        {
            DialogClosed.Notify(this, EventArgs.Empty);
        }
    }
}
