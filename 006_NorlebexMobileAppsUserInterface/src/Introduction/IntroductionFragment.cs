/*
 * Introduction screen that offers two ways into pairing: a normal start and demo mode. OnStart
 * wires the button clicks and the view model's navigation request, resets and translates the
 * labels, and then starts the view model; OnStop undoes the wiring before stopping it. Either
 * button sets the view model's demo flag and asks it to show the consent dialog. The view model's
 * NavigateToPairingWorkflowRequested event is what opens the pairing activity. Views are looked up
 * on first use and cached in fields.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.PairingWorkflow;
using AndroidFragment = Android.Support.V4.App.Fragment;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
    public sealed class IntroductionFragment : AndroidFragment
    {
        private Button _startPairingButton;
        private Button _demoModeButton;
        private TextView _headerTextView;
        private TextView _messageTextView;
        private readonly IntroductionViewModel _viewModel = CompositionRoot.Container.Resolve<IntroductionViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.introduction_fragment, container, false);
            return view;
        }

        public override void OnStart()
        {
            // Handlers are attached before the view model starts, so a navigation request raised
            // while it starts already reaches this fragment.
            RegisterControlEvents();
            UpdateView();
            _viewModel.Start();
            base.OnStart();
        }

        public override void OnStop()
        {
            // Detaching first means a navigation request raised during or after the stop no longer
            // starts an activity from this fragment.
            UnregisterControlEvents();
            _viewModel.Stop();
            base.OnStop();
        }

        private void OnStartPairingClicked(object sender, EventArgs e)
        {
            // Activated marks the pressed button until UpdateView clears it on the next start.
            // Here the demo flag is cleared before the consent dialog is requested; the demo
            // button runs the same steps with the flag set.
            StartPairingButton.Activated = true;
            _viewModel.DisableDemoCommand.Execute(null);
            _viewModel.ShowUserConsentDialogCommand.Execute(null);
        }

        private void OnDemoModeClicked(object sender, EventArgs e)
        {
            DemoModeButton.Activated = true;
            _viewModel.EnableDemoCommand.Execute(null);
            _viewModel.ShowUserConsentDialogCommand.Execute(null);
        }

        private void RegisterControlEvents()
        {
            StartPairingButton.Click += OnStartPairingClicked;
            DemoModeButton.Click += OnDemoModeClicked;

            _viewModel.NavigateToPairingWorkflowRequested += OnNavigateToPairingWorkflowRequested;
        }

        private void UnregisterControlEvents()
        {
            StartPairingButton.Click -= OnStartPairingClicked;
            DemoModeButton.Click -= OnDemoModeClicked;

            _viewModel.NavigateToPairingWorkflowRequested -= OnNavigateToPairingWorkflowRequested;
        }

        private void UpdateView()
        {
            // Both buttons are reset on each start, so a button pressed before the screen was left
            // does not stay highlighted on return.
            StartPairingButton.Activated = false;
            DemoModeButton.Activated = false;
            UpdateLabels();
        }

        private void StartPairingWorkflow()
        {
            Activity.StartActivity(typeof(PairingWorkflowActivity));
        }

        private void UpdateLabels()
        {
            HeaderTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Introduction.Header);
            MessageTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Introduction.Message);
            StartPairingButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Introduction.StartPairing);
            DemoModeButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Introduction.DemoMode);
        }

        private void OnNavigateToPairingWorkflowRequested(object sender, EventArgs e)
        {
            // The event may be raised off the UI thread, so the activity start is posted to the UI
            // thread.
            Activity.RunOnUiThread(StartPairingWorkflow);
        }

        public Button StartPairingButton
        {
            get
            {
                return _startPairingButton ?? (_startPairingButton = View.FindViewById<Button>(Resource.Id.startPairingButton));
            }
        }

        public Button DemoModeButton
        {
            get
            {
                return _demoModeButton ?? (_demoModeButton = View.FindViewById<Button>(Resource.Id.demoModeButton));
            }
        }

        public TextView HeaderTextView
        {
            get
            {
                return _headerTextView ?? (_headerTextView = View.FindViewById<TextView>(Resource.Id.headerTextView));
            }
        }

        public TextView MessageTextView
        {
            get
            {
                return _messageTextView ?? (_messageTextView = View.FindViewById<TextView>(Resource.Id.messageTextView));
            }
        }
    }
}
