/*
 * Creates message-box and modal dialogs that hold a reference back to this service, and relays
 * their show requests as the ShowDialogRequested event. The dialogs call NotifyShowDialogRequested
 * from ShowDialog(), and the event arguments carry the IActivityDialog itself so a subscriber gets
 * the dialog to show.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Controls.Windows;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class DialogService : IActivityDialogService
    {
        private readonly ITranslationManager _translationManager;

        public DialogService(ITranslationManager translationManager)
        {
          _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public IMessageBoxDialog CreateMessageBoxDialog()
        {
            return new MessageBoxDialog(this, _translationManager);
        }

        public IModalDialog CreateModalDialog(IViewContainer viewContainer)
        {
            return new ModalDialog(this, viewContainer);
        }

        public void NotifyShowDialogRequested(IActivityDialog dialog)
        {
            // A null dialog makes Guard throw before any event is raised.
            Guard.ArgumentNotNull(dialog, "dialog");

            ShowDialogRequested.Notify(this, new EventArgs<IActivityDialog>(dialog));
        }

        public event EventHandler<EventArgs<IActivityDialog>> ShowDialogRequested;
    }
}
