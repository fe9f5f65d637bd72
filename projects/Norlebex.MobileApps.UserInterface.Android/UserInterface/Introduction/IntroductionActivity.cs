namespace Norlebex.MobileApps.UserInterface.Introduction
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Support.V4.View;
    using Android.Views;
    using Android.Widget;
    using DK.Ostebaronen.Droid.ViewPagerIndicator;
    using Norlebex.MobileApps.Composition;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.UserInterface.Common;
    using Norlebex.MobileApps.UserInterface.Extensions;
    using Norlebex.MobileApps.UserInterface.PairingWorkflow;

    /// <summary>
    /// Represents the introduction activity.
    /// </summary>
    [Activity(Theme = "@style/IntroductionTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class IntroductionActivity : ActivityBase
    {
        /// <summary>
        /// The view model for introduction.
        /// </summary>
        private readonly IntroductionViewModel _viewModel = CompositionRoot.Container.Resolve<IntroductionViewModel>();

        /// <summary>
        /// The main layout.
        /// </summary>
        private ViewGroup _mainLayout;

        /// <summary>
        /// The demo button.
        /// </summary>
        private Button _demoButton;

        /// <summary>
        /// The start button.
        /// </summary>
        private Button _startButton;

        /// <summary>
        /// If <c>true</c> the demo mode is about to be activated.
        /// </summary>
        private bool _isEnableDemoModeQueued;
        
        /// <summary>
        /// The first color of the background gradient.
        /// </summary>
        private readonly Color _backgroundColor1 = new Color(190, 209, 218);

        /// <summary>
        /// The second color of the background gradient.
        /// </summary>
        private readonly Color _backgroundColor2 = new Color(184, 203, 214);

        /// <summary>
        /// The third color of the background gradient.
        /// </summary>
        private readonly Color _backgroundColor3 = new Color(192, 213, 220);

        /// <summary>
        /// The fourth color of the background gradient.
        /// </summary>
        private readonly Color _backgroundColor4 = new Color(218, 231, 234);

        /// <summary>
        /// The fifth color of the background gradient.
        /// </summary>
        private readonly Color _backgroundColor5 = new Color(255, 255, 255);

        /// <inheritdoc />
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Views must be looked up only after the layout is set, or FindViewById returns null.
            this.SetContentView(Resource.Layout.introduction_activity);

            // set view references
            _mainLayout = FindViewById<ViewGroup>(Resource.Id.introduction_main_layout);
            _demoButton = FindViewById<Button>(Resource.Id.introduction_demo_button);
            _startButton = FindViewById<Button>(Resource.Id.introduction_start_button);

            var viewPager = FindViewById<ViewPager>(Resource.Id.introduction_view_pager);
            var viewPagerIndicator = FindViewById<CirclePageIndicator>(Resource.Id.introduction_view_pager_indicator);
            // The child FragmentManager is not used; the pages belong to the activity's fragment
            // manager.
            viewPager.Adapter = new IntroductionFragmentAdapter(this.FragmentManager, _viewModel.TranslationManager);
            // The indicator is bound after the adapter is set so it can read the page count.
            viewPagerIndicator.SetViewPager(viewPager);
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            base.OnStart();
            _viewModel.Start();
            TranslateLabels();
            RegisterEvents();
            SetBackgroundGradient();

            // Demo mode is switched off each time the introduction becomes visible; only the demo
            // button path re-enables it later.
            _viewModel.DisableDemoCommand.Execute(null);
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
            base.OnStop();
            _viewModel.Stop();
            // Events are removed on stop and added on start so the pairing request is not handled
            // while the activity is hidden.
            UnregisterEvents();
        }

        /// <summary>
        /// Inflates the gradient drawable that should be used as background and applies it to the sets as a background.
        /// </summary>
        private void SetBackgroundGradient()
        {
            // Five top-to-bottom colors shade from the first blue-gray to white at the bottom.
            var backgroundGradient = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new []
            {
                (int) _backgroundColor1,
                (int) _backgroundColor2,
                (int) _backgroundColor3,
                (int) _backgroundColor4,
                (int) _backgroundColor5
            });
            _mainLayout.SetBackgroundSupport(backgroundGradient);
        }

        /// <summary>
        /// Called when the demo button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDemoButtonClicked(object sender, EventArgs e)
        {
            // The choice is remembered because consent comes first; demo mode is enabled only when
            // navigation to pairing is requested.
            _isEnableDemoModeQueued = true;
            _viewModel.ShowUserConsentDialogCommand.Execute(null);
        }

        /// <summary>
        /// Called when the start button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnStartButtonClicked(object sender, EventArgs e)
        {
            // Clears a demo request left by an earlier demo click that did not lead to pairing.
            _isEnableDemoModeQueued = false;
            _viewModel.ShowUserConsentDialogCommand.Execute(null);
        }

        /// <summary>
        /// Called when the view model requests navigation to the pairing workflow.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnNavigateToPairingWorkflowRequested(object sender, EventArgs e)
        {
            RunOnUiThread(StartPairingWorkflow);
        }

        /// <summary>
        /// Starts the pairing workflow.
        /// </summary>
        private void StartPairingWorkflow()
        {
            // start demo mode if it was requested before
            if (_isEnableDemoModeQueued)
            {
                // Demo mode is enabled just before leaving, after consent, and the flag is reset
                // so it applies once.
                _viewModel.EnableDemoCommand.Execute(null);
                _isEnableDemoModeQueued = false;
            }

            // continue with the new activity
            StartActivity(typeof(PairingIntroductionActivity));
        }

        /// <summary>
        /// Registers events.
        /// </summary>
        private void RegisterEvents()
        {
            _demoButton.Click += OnDemoButtonClicked;
            _startButton.Click += OnStartButtonClicked;

            _viewModel.NavigateToPairingWorkflowRequested += OnNavigateToPairingWorkflowRequested;
        }

        /// <summary>
        /// Unregisters events.
        /// </summary>
        private void UnregisterEvents()
        {
            _demoButton.Click -= OnDemoButtonClicked;
            _startButton.Click -= OnStartButtonClicked;

            _viewModel.NavigateToPairingWorkflowRequested -= OnNavigateToPairingWorkflowRequested;
        }

        /// <summary>
        /// Translates the labels.
        /// </summary>
        private void TranslateLabels()
        {
            _demoButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Introduction.Demo);
            _startButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Introduction.Start);
        }
    }
}
