namespace Norlebex.MobileApps.UserInterface.Demo
{
    using System;
    using System.ComponentModel;
    using Android.App;
    using Android.Content;
    using Android.Views;
    using Android.Widget;
    using Java.Lang;
    using Norlebex.MobileApps.Composition;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.UserInterface.PairingWorkflow;
    using Norlebex.MobileApps.UserInterface.RemoteControl;
    using AndroidView = Android.Views.View;

    /// <summary>
    /// Android implementation of the <see cref="DemoOverlayViewBase"/>.
    /// </summary>
    public sealed class DemoOverlayView : DemoOverlayViewBase
    {
        /// <summary>
        /// The activity on which to show the demo banner
        /// </summary>
        private readonly Activity _activity;

        /// <summary>
        /// The view model.
        /// </summary>
        private readonly DemoBarViewModel _viewModel = CompositionRoot.Container.Resolve<DemoBarViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoOverlayView" /> class.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="contentViewId">The resource id for the content view to be inflated.</param>
        public DemoOverlayView(Activity activity, int contentViewId) : base(activity)
        {
            // enforce preconditions
            _activity = Guard.ArgumentNotNull(activity, "activity");
            
            // inflate the given content view
            AndroidView contentView = _activity.LayoutInflater.Inflate(contentViewId, null, false);
            
            // add the demo bar overlay
            _activity.LayoutInflater.Inflate(Resource.Layout.demo_overlay, this, true);
            // The content view is inflated without a parent first and added only after the overlay
            // layout exists, since the container is part of that layout.
            ContentViewContainer.AddView(contentView);
        }

        /// <summary>
        /// Gets the container in which to inflate the content view.
        /// </summary>
        /// <value>
        /// The content view container.
        /// </value>
        public ViewGroup ContentViewContainer
        {
            get
            {
                // Looked up on every access; valid only after the overlay layout has been inflated
                // into this view.
                return FindViewById<ViewGroup>(Resource.Id.content_view_container);
            }
        }

        /// <summary>
        /// Gets the demo bar.
        /// </summary>
        /// <value>
        /// The demo bar.
        /// </value>
        private ViewGroup DemoBar
        {
            get
            {
                return FindViewById<FrameLayout>(Resource.Id.demo_overlay_container);
            }
        }

        /// <inheritdoc />
        public override void Start()
        {
            RegisterControlEvents();
            RegisterViewModelEvents();
            TranslateLabels();
            // Visibility is set last so the bar reflects the current demo setting even if it
            // changed while the view was stopped.
            UpdateIsDemoBarShown();
        }

        /// <inheritdoc />
        public override void Stop()
        {
            // Stop removes exactly the handlers Start added; calling Start twice without Stop
            // would register them twice.
            UnregisterControlEvents();
            UnregisterViewModelEvents();
        }

        /// <summary>
        /// Called when the settings have changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnDemoSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the demo flag affects the bar; other setting changes are ignored to avoid
            // needless updates.
            if (e.PropertyName == "IsDemoEnabled")
            {
                // The property change may arrive on any thread, so visibility is updated on the
                // activity's UI thread.
                _activity.RunOnUiThread(UpdateIsDemoBarShown);
            }
        }

        /// <summary>
        /// Called when the demo bar is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDemoBarClicked(object sender, EventArgs e)
        {
            // The view model decides what follows, raising one of the navigation requests handled
            // below.
            _viewModel.ConfirmAndDisableDemoModeCommand.Execute(null);
        }

        /// <summary>
        /// Called when the view model requests navigation to the pairing workflow.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnNavigateToPairingWorkflowRequested(object sender, EventArgs e)
        {
            _activity.RunOnUiThread(() => StartActivity(typeof(PairingIntroductionActivity)));
        }

        /// <summary>
        /// Called when the view model requests navigation to the remote control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnNavigateToRemoteControlRequested(object sender, EventArgs e)
        {
            _activity.RunOnUiThread(() => StartActivity(typeof(RemoteControlMasterActivity)));
        }

        /// <summary>
        /// Starts the new activity if necessary.
        /// </summary>
        /// <param name="activityType">Type of the activity.</param>
        private void StartActivity(System.Type activityType)
        {
            // navigate to the specified view unless we are already on it
            if (activityType == _activity.GetType())
            {
                // Starting the current activity again would stack a duplicate with ClearTop, so
                // navigation is skipped.
                return;
            }

            // navigate to the specified view clearing any history of navigation
            var intent = new Intent(_activity, activityType);
            // ClearTop returns to an existing instance of the target and finishes the activities
            // above it in the stack.
            intent.SetFlags(ActivityFlags.ClearTop);
            _activity.StartActivity(intent);
        }

        /// <summary>
        /// Updates whether the demo bar is shown.
        /// </summary>
        private void UpdateIsDemoBarShown()
        {
            DemoBar.Visibility = _viewModel.DemoSettings.IsDemoEnabled ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Translates the labels.
        /// </summary>
        private void TranslateLabels()
        {
            // get the message text view
            var messageTextView = DemoBar.FindViewById<TextView>(Resource.Id.demo_overlay_text);

            // translate the message
            messageTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.DemoBar.Message);
        }

        /// <summary>
        /// Registers control events.
        /// </summary>
        private void RegisterControlEvents()
        {
            DemoBar.Click += OnDemoBarClicked;
        }

        /// <summary>
        /// Registers view model events.
        /// </summary>
        private void RegisterViewModelEvents()
        {
            _viewModel.DemoSettings.PropertyChanged += OnDemoSettingsPropertyChanged;
            _viewModel.NavigateToPairingWorkflowRequested += OnNavigateToPairingWorkflowRequested;
            _viewModel.NavigateToRemoteControlRequested += OnNavigateToRemoteControlRequested;
        }

        /// <summary>
        /// Unregisters control events.
        /// </summary>
        private void UnregisterControlEvents()
        {
            DemoBar.Click -= OnDemoBarClicked;
        }

        /// <summary>
        /// Unregisters view model events.
        /// </summary>
        private void UnregisterViewModelEvents()
        {
            _viewModel.DemoSettings.PropertyChanged -= OnDemoSettingsPropertyChanged;
            _viewModel.NavigateToPairingWorkflowRequested -= OnNavigateToPairingWorkflowRequested;
            _viewModel.NavigateToRemoteControlRequested -= OnNavigateToRemoteControlRequested;
        }
    }
}
