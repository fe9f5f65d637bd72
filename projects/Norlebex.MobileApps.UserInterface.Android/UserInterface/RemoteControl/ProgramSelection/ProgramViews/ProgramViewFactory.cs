/*
 * Builds the concrete program row view and its view model for a program descriptor. Toggle
 * programs get a zoom-control row when the zoom factory reports support for that descriptor and a
 * plain toggle row otherwise. Streaming programs always get a streaming row. The one icon selector
 * given at construction is handed to every view created here.
 */
using Android.App;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public sealed class ProgramViewFactory : IProgramViewFactory
    {
        #region Fields

        /// <summary>
        /// Creates the view models for the plain toggle rows and the streaming rows.
        /// </summary>
        private readonly IProgramViewModelFactory _programViewModelFactory;
        /// <summary>
        /// Decides whether a descriptor supports zoom control and creates the zoom-control view
        /// model.
        /// </summary>
        private readonly IZoomControlProgramViewModelFactory _zoomControlProgramViewModelFactory;
        private readonly IProgramIconSelector _programIconSelector;

        #endregion

        #region Constructors

        public ProgramViewFactory(IProgramViewModelFactory programViewModelFactory,
            IZoomControlProgramViewModelFactory zoomControlProgramViewModelFactory,
            IProgramIconSelector programIconSelector)
        {
            _programViewModelFactory = Guard.ArgumentNotNull(programViewModelFactory, "programViewModelFactory");
            _zoomControlProgramViewModelFactory = Guard.ArgumentNotNull(zoomControlProgramViewModelFactory,
                "zoomControlProgramViewModelFactory");
            _programIconSelector = Guard.ArgumentNotNull(programIconSelector, "programIconSelector");
        }

        #endregion

        #region Methods

        public ProgramViewBase<IToggleProgramDescriptor> CreateToggleProgramView(Activity parentActivity,
            IToggleProgramDescriptor programDescriptor)
        {
            // Both arguments are checked with Guard before any view model is created.
            Guard.ArgumentNotNull(parentActivity, "parentActivity");
            Guard.ArgumentNotNull(programDescriptor, "programDescriptor");

            // The zoom check comes first, so a supported descriptor never falls through to the
            // plain row; ZoomControlProgramView derives from ToggleProgramView, so it still fits
            // the declared return type.
            if (_zoomControlProgramViewModelFactory.IsZoomControlSupported(programDescriptor))
            {
                var viewModel = _zoomControlProgramViewModelFactory.CreateZoomControlProgramViewModel(programDescriptor);
                return new ZoomControlProgramView(parentActivity, viewModel, _programIconSelector);
            }
            
            // Reached only when zoom control is not supported for this descriptor.
            var defaultViewModel = _programViewModelFactory.CreateToggleProgramViewModel(programDescriptor);
            return new ToggleProgramView(parentActivity, defaultViewModel, _programIconSelector);
        }

        public ProgramViewBase<IStreamingProgramDescriptor> CreateStreamingProgramView(Activity parentActivity,
            IStreamingProgramDescriptor programDescriptor)
        {
            Guard.ArgumentNotNull(parentActivity, "parentActivity");
            Guard.ArgumentNotNull(programDescriptor, "programDescriptor");

            // Streaming programs have no alternative branch; their view model always comes from
            // the general factory.
            var viewModel = _programViewModelFactory.CreateStreamingProgramViewModel(programDescriptor);
            return new StreamingProgramView(parentActivity, viewModel, _programIconSelector);
        }

        #endregion
    }
}
