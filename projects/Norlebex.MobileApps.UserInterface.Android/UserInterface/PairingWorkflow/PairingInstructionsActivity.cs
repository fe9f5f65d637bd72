/*
 * Shows the start screen of the pairing instructions. There is one button per supported streamer
 * model that opens that model's instruction pages, and a connect button that skips them and opens
 * the streamer search. The view model and demo overlay run only between OnStart and OnStop. The
 * button handlers are attached and detached in that same pair, and the labels are translated on
 * each start.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Lets the user pick the streamer to get its pairing instructions, or go straight to the search.
    /// </summary>
    [Activity(Theme = "@style/PairingWorkflowTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class PairingInstructionsActivity : ActivityBase
    {
        /// <summary>
        /// Resolved from the container when the activity object is created, so both exist before
        /// OnCreate.
        /// </summary>
        private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();
        private readonly PairingInstructionsViewModel _viewModel = CompositionRoot.Container.Resolve<PairingInstructionsViewModel>();

        private Button _comPilot2Button;
        private Button _nanoComButton;
        private Button _connectButton;
        private DemoOverlayViewBase _demoOverlayView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout is placed inside a demo overlay view, which becomes the content view
            // searched by FindViewById below.
            _demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.PairingInstructions);
            SetContentView(_demoOverlayView);

            _comPilot2Button = FindViewById<Button>(Resource.Id.PairingInstructions_ComPilot2Button);
            _nanoComButton = FindViewById<Button>(Resource.Id.PairingInstructions_NanoComButton);
            _connectButton = FindViewById<Button>(Resource.Id.PairingInstructions_ConnectButton);
        }

        protected override void OnStart()
        {
            base.OnStart();

            _viewModel.Start();
            _demoOverlayView.Start();

            // Handlers are attached on each start and removed on each stop. Without the removal,
            // every restart would add another handler, and one tap would start the target activity
            // several times.
            _comPilot2Button.Click += OnComPilot2ButtonClick;
            _nanoComButton.Click += OnNanoComButtonClick;
            _connectButton.Click += OnConnectButtonClick;

            TranslateLabels();
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Stopping mirrors OnStart, though here the view model and overlay are stopped before
            // the handlers are removed.
            _viewModel.Stop();
            _demoOverlayView.Stop();

            _comPilot2Button.Click -= OnComPilot2ButtonClick;
            _nanoComButton.Click -= OnNanoComButtonClick;
            _connectButton.Click -= OnConnectButtonClick;
        }

        private void OnComPilot2ButtonClick(object sender, EventArgs e)
        {
            StartActivity(typeof(ComPilot2InstructionsActivity));
        }

        private void OnNanoComButtonClick(object sender, EventArgs e)
        {
            StartActivity(typeof(NanoComInstructionsActivity));
        }

        /// <summary>
        /// Goes straight to AccessoryDiscoveryActivity without showing any instructions.
        /// </summary>
        private void OnConnectButtonClick(object sender, EventArgs e)
        {
            StartActivity(typeof(AccessoryDiscoveryActivity));
        }

        private void TranslateLabels()
        {
            // Retranslated on every OnStart, so the texts follow the current language when the
            // user returns.
            SetActivityTitleTranslation(LocalizationKeys.PairingInstructions.Title);

            Resource.Id.PairingInstructions_InstructionsLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingInstructions.Instructions);
            Resource.Id.PairingInstructions_ComPilot2Button.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingInstructions.Accessories.ComPilot2);
            Resource.Id.PairingInstructions_NanoComButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingInstructions.Accessories.NanoCom);
            Resource.Id.PairingInstructions_ConnectButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingInstructions.ConnectButton);
        }
    }
}
