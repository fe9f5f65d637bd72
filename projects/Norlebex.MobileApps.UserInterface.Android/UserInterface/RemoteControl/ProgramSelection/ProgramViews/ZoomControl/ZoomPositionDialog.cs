/*
 * A full-screen overlay that shows the zoom positions as buttons and sends the chosen one to the
 * view model. The layout is inflated and stretched to the real display size when the view is
 * built, but the button list, event subscriptions and displayed state are set up only when the
 * view is attached to a window. Clicks on a position button execute SetZoomPositionCommand with
 * that button's position. Command and settings change events refresh each button's enabled,
 * visible and selected state and the notification text, always on the UI thread. Detaching
 * unsubscribes again, and the close button detaches the view by removing it from its parent.
 */
namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Norlebex.MobileApps.Composition;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.Fitting;
    using Norlebex.MobileApps.UserInterface.Common;
    using Norlebex.MobileApps.UserInterface.Localization;

    public sealed class ZoomPositionDialog : LinearLayout
    {
        /// <summary>
        /// Resolved from the container when the instance is created, before the constructor body
        /// runs, so the Guard call in the constructor checks an already assigned field.
        /// </summary>
        private readonly ZoomPositionDialogViewModel _viewModel = CompositionRoot.Container.Resolve<ZoomPositionDialogViewModel>();
        /// <summary>
        /// Passed as the alternative-meaning key when translating the zoom program name for the
        /// Alreza private label.
        /// </summary>
        private const string AlrezaAlternativeMeaning = "Alreza";

        /// <summary>
        /// Root of the inflated layout, added as this view's single child, so later FindViewById
        /// calls on this view find controls inside it.
        /// </summary>
        private View _view;
        private LinearLayout _mainLayout;
        private TextView _notificationMessage;
        private Button _closeButton;
        /// <summary>
        /// Null until OnAttachedToWindow builds it, so every method that iterates it must run only
        /// after attach.
        /// </summary>
        private IEnumerable<ZoomPositionButton> _zoomPositionButtons;
        private ZoomPositionButton _frontButton;
        private ZoomPositionButton _backButton;
        private ZoomPositionButton _leftButton;
        private ZoomPositionButton _rightButton;
        private ZoomPositionButton _autoButton;

        /// <summary>
        /// Inflates the layout at once with the application context, so child views exist before
        /// attach; the buttons themselves are fetched lazily through the properties below.
        /// </summary>
        public ZoomPositionDialog()
            : base(Application.Context)
        {
            Guard.ArgumentNotNull(_viewModel, "viewModel");
            InflateView();
        }

        /// <summary>
        /// Each button property looks up its view by id on first access and caches it; if the
        /// lookup returns null, the null check lets the next access search again.
        /// </summary>
        public Button CloseButton
        {
            get
            {
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (_closeButton == null)
                {
                    _closeButton = FindViewById<Button>(Resource.Id.CloseButton);
                }

                return _closeButton;
            }
        }

        public ZoomPositionButton FrontButton
        {
            get
            {
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (_frontButton == null)
                {
                    _frontButton = FindViewById<ZoomPositionButton>(Resource.Id.FrontButton);
                }

                return _frontButton;
            }
        }

        public ZoomPositionButton BackButton
        {
            get
            {
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (_backButton == null)
                {
                    _backButton = FindViewById<ZoomPositionButton>(Resource.Id.BackButton);
                }

                return _backButton;
            }
        }

        public ZoomPositionButton LeftButton
        {
            get
            {
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (_leftButton == null)
                {
                    _leftButton = FindViewById<ZoomPositionButton>(Resource.Id.LeftButton);
                }

                return _leftButton;
            }
        }

        public ZoomPositionButton RightButton
        {
            get
            {
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (_rightButton == null)
                {
                    _rightButton = FindViewById<ZoomPositionButton>(Resource.Id.RightButton);
                }

                return _rightButton;
            }
        }

        public ZoomPositionButton AutoButton
        {
            get
            {
                // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
                if (_autoButton == null)
                {
                    _autoButton = FindViewById<ZoomPositionButton>(Resource.Id.AutoButton);
                }

                return _autoButton;
            }
        }

        /// <summary>
        /// The order matters: the button list must exist before RegisterEvents and
        /// UpdateCurrentZoomPosition iterate it, and building it also sets each button's enabled
        /// state from the command.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            InitializeButtonCollection();
            RegisterEvents();
            UpdateCurrentZoomPosition();
            TranslateLabels();
        }

        /// <summary>
        /// Removes every handler that RegisterEvents added, so the longer-lived view model events
        /// no longer reference this view and a later re-attach does not subscribe twice.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            UnregisterEvents();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Removing the view from its parent detaches it from the window, which runs
        /// OnDetachedFromWindow and its unsubscription; the cast expects the parent to be a
        /// ViewGroup.
        /// </summary>
        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            ((ViewGroup)Parent).RemoveView(this);
        }

        private void OnSetZoomPositionCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // The enabled state is recomputed on the UI thread whatever thread raised the event.
            Threading.Dispatcher.InvokeOnUiThread(SetZoomButtonEnabled);
        }

        private void OnZoomButtonClick(object sender, EventArgs e)
        {
            // Senders that are not ZoomPositionButton instances are ignored.
            var selectedButton = sender as ZoomPositionButton;
            if (selectedButton != null)
            {
                SetZoomPosition(selectedButton);
            }
        }

        private void OnZoomControlSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as string literals; any other property change is ignored,
            // and a renamed property would no longer trigger an update here.
            Threading.Dispatcher.InvokeOnUiThread(() =>
            {
                if (e.PropertyName == "CurrentZoomPosition")
                {
                    UpdateCurrentZoomPosition();
                }
                else if (e.PropertyName == "AvailableZoomPositions")
                {
                    SetZoomButtonVisibility();
                }
            });
        }

        private Point GetDisplaySize()
        {
            // GetRealSize reports the full display size, including areas taken by system bars, not
            // just the app window area.
            var windowManager = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var point = new Point();
            windowManager.DefaultDisplay.GetRealSize(point);
            return point;
        }

        private void InflateView()
        {
            var inflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);
            // Inflated with attachToRoot false and added explicitly by AddView below, so the
            // layout's root view becomes this view's child.
            _view = inflater.Inflate(Resource.Layout.ZoomPositionDialog, this, false);
            _mainLayout = _view.FindViewById<LinearLayout>(Resource.Id.MainLayout);
            _notificationMessage = _view.FindViewById<TextView>(Resource.Id.NotificationMessage);

            // Setting the main layout's minimum size to the display size makes the overlay cover
            // the screen; a 1080 by 1920 display gives minimums of 1080 and 1920 pixels.
            var displaySize = GetDisplaySize();
            _mainLayout.SetMinimumWidth(displaySize.X);
            _mainLayout.SetMinimumHeight(displaySize.Y);

            AddView(_view);
        }

        private void InitializeButtonCollection()
        {
            // The same five buttons, in this order, are used for enabling, selection, visibility
            // and click handling.
            _zoomPositionButtons = new List<ZoomPositionButton>
            {
                FrontButton,
                BackButton,
                LeftButton,
                RightButton,
                AutoButton,
            };
            SetZoomButtonEnabled();
        }

        private void RegisterEvents()
        {
            CloseButton.Click += OnCloseButtonClick;
            foreach (var button in _zoomPositionButtons)
            {
                button.Click += OnZoomButtonClick;
            }

            _viewModel.SetZoomPositionCommand.CanExecuteChanged += OnSetZoomPositionCommandCanExecuteChanged;
            _viewModel.ZoomControlSettings.PropertyChanged += OnZoomControlSettingsPropertyChanged;
        }

        private void SetZoomPosition(ZoomPositionButton selectedButton)
        {
            // Clicking the button that is already selected does nothing, so the command is not
            // executed again for the current position.
            if (!selectedButton.Selected)
            {
                var selectedZoomPosition = selectedButton.ZoomPosition;
                _viewModel.SetZoomPositionCommand.Execute(selectedZoomPosition);
            }
        }

        private void SetZoomButtonEnabled()
        {
            foreach (var button in _zoomPositionButtons)
            {
                // Each button asks CanExecute with its own position, so buttons can be enabled or
                // disabled independently.
                button.Enabled = _viewModel.SetZoomPositionCommand.CanExecute(button.ZoomPosition);
            }
        }

        private void SetZoomButtonSelected()
        {
            foreach (var button in _zoomPositionButtons)
            {
                // ReSharper disable once PossibleUnintendedReferenceComparison
                button.Selected = _viewModel.ZoomControlSettings.CurrentZoomPosition == button.ZoomPosition;
            }
        }

        private void SetZoomButtonVisibility()
        {
            foreach (var button in _zoomPositionButtons)
            {
                // Invisible rather than Gone keeps each hidden button's space, so the remaining
                // buttons do not move when positions become unavailable.
                button.Visibility = _viewModel.ZoomControlSettings.AvailableZoomPositions.Contains(button.ZoomPosition)
                    ? ViewStates.Visible
                    : ViewStates.Invisible;
            }
        }

        private void UnregisterEvents()
        {
            CloseButton.Click -= OnCloseButtonClick;
            foreach (var button in _zoomPositionButtons)
            {
                button.Click -= OnZoomButtonClick;
            }

            _viewModel.SetZoomPositionCommand.CanExecuteChanged -= OnSetZoomPositionCommandCanExecuteChanged;
            _viewModel.ZoomControlSettings.PropertyChanged -= OnZoomControlSettingsPropertyChanged;
        }

        private void UpdateCurrentZoomPosition()
        {
            // Visibility is refreshed even when the position is Unknown; in that case the early
            // return leaves the selection marks and message text as they were.
            SetZoomButtonVisibility();
            // ReSharper disable once PossibleUnintendedReferenceComparison
            if (_viewModel.ZoomControlSettings.CurrentZoomPosition == ZoomPosition.Unknown)
            {
                return;
            }

            SetZoomButtonSelected();

            // see if there are any alternative translations/meanings of 'Selection'
            var alternativeMeaning = GetAlternativeMeaningKey(_viewModel.FittingSummarySettings.PrivateLabelSideAgnostic);
            // The translated Selection text is the format, filled with the program type name,
            // translated with the optional alternative meaning, and the name of the current
            // position.
            _notificationMessage.Text = string.Format(
                CultureInfo.InvariantCulture,
                _viewModel.TranslationManager.Translate(LocalizationKeys.ZoomPositionDialog.Message.Selection),
                _viewModel.TranslationManager.TranslateEnum(ProgramType.ManualDirection, alternativeMeaning: alternativeMeaning),
                _viewModel.TranslationManager.TranslateEnum(_viewModel.ZoomControlSettings.CurrentZoomPosition));
        }

        private void TranslateLabels()
        {
            // The close button's text is the translated OK word.
            var okButton = FindViewById<Button>(Resource.Id.CloseButton);
            okButton.Text = _viewModel.TranslationManager.TranslateEnum(BasicWord.EnumOk);
        }

        /// <summary>
        /// Returns null for every private label except Alreza, which gives the default
        /// translation.
        /// </summary>
        private string GetAlternativeMeaningKey(PrivateLabel privateLabel)
        {
            // Any label other than the one case returns null, so TranslateEnum is called without
            // an alternative meaning.
            switch (privateLabel)
            {
                case PrivateLabel.Alreza:
                    // there is a alreza specific translation for 'Selection' which is called Alreza
                    return AlrezaAlternativeMeaning;
            }

            return null;
        }
    }
}
