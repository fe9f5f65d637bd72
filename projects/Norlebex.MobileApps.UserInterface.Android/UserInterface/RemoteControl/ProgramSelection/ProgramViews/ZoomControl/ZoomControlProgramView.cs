/*
 * Toggle program row whose icon and subheader text follow the current zoom position held in the
 * view model's ZoomControlSettings. While attached it runs the view model, listens for zoom
 * position changes and opens the zoom position dialog on tap. Detaching stops the view model and
 * removes every handler that attaching added.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    public sealed class ZoomControlProgramView : ToggleProgramView
    {
        #region Fields

        /// <summary>
        /// Kept with its derived type so the zoom settings, the dialog command and Start/Stop can
        /// be reached.
        /// </summary>
        private readonly ZoomControlProgramViewModel _viewModel;

        #endregion

        #region Constructors

        public ZoomControlProgramView(Activity parentActivity, ZoomControlProgramViewModel viewModel,
            IProgramIconSelector programIconSelector)
            : base(parentActivity, viewModel, programIconSelector)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, "viewModel");
        }

        #endregion

        #region Methods

        protected override Drawable GetProgramIcon(bool isActive, bool isEnabled)
        {
            return ProgramIconSelector.GetIcon(GetZoomPosition()).GetImageForState<Drawable>(isEnabled, isActive);
        }

        #endregion

        /// <summary>
        /// The subheader shows only for the active program, and only when the translated position
        /// text is not empty.
        /// </summary>
        protected override bool IsSubheaderTextViewVisible
        {
            get
            {
                return ProgramDescriptor.IsActive && base.IsSubheaderTextViewVisible;
            }
        }

        protected override void OnAttachedToWindow()
        {
            // The base call runs first because it inflates the layout; the subheader text view
            // must exist before UpdateSubheaderText, which otherwise skips the update.
            base.OnAttachedToWindow();

            _viewModel.Start();
            _viewModel.ZoomControlSettings.PropertyChanged += OnZoomControlSettingsPropertyChanged;
            Click += ZoomControlProgramViewOnClick;

            UpdateSubheaderText(GetSubheaderText());
        }

        protected override void OnDetachedFromWindow()
        {
            // Each handler removed here was added once in OnAttachedToWindow; without this,
            // repeated attaches would stack handlers, and a single tap would run the dialog
            // command several times.
            base.OnDetachedFromWindow();

            _viewModel.Stop();
            _viewModel.ZoomControlSettings.PropertyChanged -= OnZoomControlSettingsPropertyChanged;
            Click -= ZoomControlProgramViewOnClick;
        }

        private void ZoomControlProgramViewOnClick(object sender, EventArgs e)
        {
            _viewModel.ShowZoomPositionDialogCommand.Execute(null);
        }

        private void OnZoomControlSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only position changes matter here: the icon is redrawn through UpdateIsActive, and
            // the subheader text is translated again.
            if (e.PropertyName == "CurrentZoomPosition")
            {
                UpdateIsActive();
                UpdateSubheaderText(GetSubheaderText());
            }
        }

        private string GetSubheaderText()
        {
            return _viewModel.TranslationManager.TranslateEnum(GetZoomPosition());
        }

        private ZoomPosition GetZoomPosition()
        {
            // Invalid settings and an Unknown position both fall back to Default, so an Unknown
            // reading, for example, gives the Default icon and the translated Default name.
            return !_viewModel.ZoomControlSettings.IsValid || _viewModel.ZoomControlSettings.CurrentZoomPosition == ZoomPosition.Unknown
                ? ZoomPosition.Default
                : _viewModel.ZoomControlSettings.CurrentZoomPosition;
        }
    }
}
