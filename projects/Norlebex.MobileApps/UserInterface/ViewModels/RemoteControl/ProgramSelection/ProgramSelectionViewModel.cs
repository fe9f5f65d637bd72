/*
 * Exposes a program selection service's settings and set-active command to a view, and tells the
 * view when program accessibility may have changed. Start subscribes to the connection settings'
 * PropertyChanged and the command's CanExecuteChanged, and Stop removes both handlers. Either
 * event raises IsProgramAccessibleChanged so the view re-queries IsProgramAccessible. It works for
 * any descriptor type implementing IProgramDescriptor.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection
{
    public class ProgramSelectionViewModel<TProgramDescriptor>
        : ViewModelBase, IProgramSelectionViewModel<TProgramDescriptor>
        where TProgramDescriptor : class, Model.ProgramManagement.IProgramDescriptor
    {
        private readonly IConnectionService _connectionService;
        private readonly ITranslationManager _translationManager;
        private readonly IProgramSelectionService<TProgramDescriptor, IProgramSettings<TProgramDescriptor>> _programSelectionService;

        public ProgramSelectionViewModel(IProgramSelectionService<TProgramDescriptor, IProgramSettings<TProgramDescriptor>> programSelectionService, IConnectionService connectionService, ITranslationManager translationManager)
        {
            _programSelectionService = Guard.ArgumentNotNull(programSelectionService, "programSelectionService");
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public override void Start()
        {
            // Events are registered only between Start and Stop, so the view model receives no
            // notifications while stopped.
            base.Start();
            RegisterEvents();
        }

        public override void Stop()
        {
            base.Stop();
            UnregisterEvents();
        }

        public IProgramSettings<TProgramDescriptor> ProgramSettings
        {
            get { return _programSelectionService.Settings; }
        }

        public ICommand<TProgramDescriptor> SetActiveProgramCommand
        {
            get { return _programSelectionService.SetActiveProgramCommand; }
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        /// <summary>
        /// A program counts as accessible when the command could switch to it or it is already
        /// active, and only while connected. Example: the active program whose command cannot
        /// execute, while connected, gives true; any program while not connected gives false.
        /// </summary>
        public bool IsProgramAccessible(TProgramDescriptor programDescriptor)
        {
            return (SetActiveProgramCommand.CanExecute(programDescriptor) || programDescriptor.IsActive) && (_connectionService.Settings.ConnectionState == Model.Communication.DeviceConnectionState.Connected);
        }

        public event EventHandler IsProgramAccessibleChanged;

        /// <summary>
        /// Forwards the command's CanExecuteChanged as IsProgramAccessibleChanged, since the first
        /// operand of IsProgramAccessible may now differ.
        /// </summary>
        protected void OnSetActiveProgramCommandCanExecuteChanged(object sender, EventArgs e)
        {
            IsProgramAccessibleChanged.Notify(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only ConnectionState affects IsProgramAccessible; other connection property changes are
        /// ignored.
        /// </summary>
        private void OnConnectionSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConnectionState")
            {
                IsProgramAccessibleChanged.Notify(this, EventArgs.Empty);
            }
        }

        private void RegisterEvents()
        {
            _connectionService.Settings.PropertyChanged += OnConnectionSettingsPropertyChanged;
            _programSelectionService.SetActiveProgramCommand.CanExecuteChanged += OnSetActiveProgramCommandCanExecuteChanged;
        }

        private void UnregisterEvents()
        {
            _connectionService.Settings.PropertyChanged -= OnConnectionSettingsPropertyChanged;
            _programSelectionService.SetActiveProgramCommand.CanExecuteChanged -= OnSetActiveProgramCommandCanExecuteChanged;
        }
    }
}
