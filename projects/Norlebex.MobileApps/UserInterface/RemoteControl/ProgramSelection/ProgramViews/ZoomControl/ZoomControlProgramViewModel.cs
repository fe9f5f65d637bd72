/*
 * View model for a toggle program that opens a zoom-position modal dialog while the program is
 * active. Start subscribes to PropertyChanged on the program descriptor and Stop unsubscribes, so
 * the dialog reacts to the descriptor only between those calls. When IsActive becomes true the
 * dialog is shown, and when it becomes false an open dialog is dismissed. The dialog is built once
 * on first use and reused for every later show, including shows from
 * ShowZoomPositionDialogCommand. The zoom settings are read by casting the injected zoom control
 * service to a settings service.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.Utility;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    /// <summary>
    /// The ZoomControlProgramViewModel manages the main logic of the zoom control program.
    /// </summary>
    [Export(typeof(IProgramViewModel))]
    public sealed class ZoomControlProgramViewModel : ToggleProgramViewModel
    {
        #region Attributes

        private readonly IZoomControlService _zoomControlService;
        private readonly IViewFactory _viewFactory;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Null until the first show; InitializeModalDialog then creates it once and it is kept for
        /// the life of this view model.
        /// </summary>
        private IModalDialog _modalDialog;

        private readonly ICommand _showZoomPositionDialogCommand;
        #endregion

        #region Constructors

        /// <summary>
        ///   Constructor
        /// </summary>
        [ImportingConstructor]
        public ZoomControlProgramViewModel(IToggleProgramDescriptor programDescriptor, IZoomControlService zoomControlService,
            IViewFactory viewFactory, IDialogService dialogService, IFittingSummaryService fittingSummaryService, 
            ITranslationManager translationManager)
            : base(programDescriptor, fittingSummaryService, translationManager)
        {
            _zoomControlService = Guard.ArgumentNotNull(zoomControlService, "zoomControlService");
            _viewFactory = Guard.ArgumentNotNull(viewFactory, "viewFactory");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");

            // The can-execute delegate always returns true, so the command stays enabled even when
            // the program is inactive.
            _showZoomPositionDialogCommand = new Command(ShowZoomPositionDialogCommandExecute,
                ShowZoomPositionDialogCommandCanExecute);
        }

        #endregion

        /// <summary>
        ///   Gets the ZoomControlSettings
        /// </summary>
        public IZoomControlSettings ZoomControlSettings
        {
            // A direct cast, so this throws InvalidCastException if the injected service does not
            // also implement ISettingsService<IZoomControlSettings>.
            get { return ((ISettingsService<IZoomControlSettings>)_zoomControlService).Settings; }
        }

        /// <summary>
        ///   Gets the ShowZoomPositionDialogCommand.
        /// </summary>
        public ICommand ShowZoomPositionDialogCommand
        {
            get { return _showZoomPositionDialogCommand; }
        }



        #region Public Methods

        public override void Start()
        {
            base.Start();
            // Subscribing after base.Start and unsubscribing before base.Stop mirrors the order,
            // leaving the handler attached only while the base program is started.
            RegisterEvents();
        }

        public override void Stop()
        {
            UnregisterEvents();
            base.Stop();
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///   Called when ProgramDescriptor property has changed.
        /// </summary>
        private void OnProgramDescriptorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is taken from the lambda, so it stays in step with the IsActive
            // member; changes to any other property return here.
            if (e.PropertyName != PropertyNameHelper.GetPropertyName((IProgramDescriptor d) => d.IsActive)) return;

           
            // ProgramDescriptor is cast to IProgramDescriptor so that IsActive can be read.
            if (!((IProgramDescriptor)ProgramDescriptor).IsActive)
            {
                // If the program is deactivated before the dialog has ever been shown, there is no
                // dialog yet and nothing is dismissed.
                if (_modalDialog != null)
                {
                    _modalDialog.DismissDialog();
                }                
            }
            else
            {
                // Each activation calls ShowDialog again on the same reused dialog instance.
                ShowZoomPositionDialog();
            }
        }

        /// <summary>
        ///   Called when ShowZoomPositionDialogCommand is executed.
        /// </summary>
        private void ShowZoomPositionDialogCommandExecute(object arg)
        {
            ShowZoomPositionDialog();
        }

        /// <summary>
        ///   Called when ShowZoomPositionDialogCommand to check if the command can be executed.
        /// </summary>
        private bool ShowZoomPositionDialogCommandCanExecute(object arg)
        {
            return true; // Can do.
        }

        /// <summary>
        /// Shows the zoom position dialog.
        /// </summary>
        private void ShowZoomPositionDialog()
        {
            InitializeModalDialog();
            _modalDialog.ShowDialog();
        }

        /// <summary>
        /// Initializes the modal dialog.
        /// </summary>
        private void InitializeModalDialog()
        {
            // Later calls skip creation, so the view and dialog are built from the factory and
            // dialog service just once.
            if (_modalDialog == null)
            {
                IViewContainer viewContainer = _viewFactory.CreateView(ViewType.ZoomPositionDialog);

                _modalDialog = _dialogService.CreateModalDialog(viewContainer);
                // Clicking does not close the dialog; in this class it is closed by DismissDialog
                // when IsActive turns false.
                _modalDialog.DismissOnClick = false; // user cant abort operation
            }
        }

        /// <summary>
        /// Registers the events.
        /// </summary>
        private void RegisterEvents()
        {
            ((INotifyPropertyChanged)ProgramDescriptor).PropertyChanged += OnProgramDescriptorPropertyChanged;
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        private void UnregisterEvents()
        {
            ((INotifyPropertyChanged)ProgramDescriptor).PropertyChanged -= OnProgramDescriptorPropertyChanged;
        }
        #endregion
    }
}
