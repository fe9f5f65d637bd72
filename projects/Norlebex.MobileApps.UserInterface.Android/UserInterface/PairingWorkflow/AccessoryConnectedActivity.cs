/*
 * Shows the last pairing screen once an accessory is connected: a product-specific image, a
 * translated message and a finish button, all inside a demo overlay view. The back key, the
 * action-bar Home button and the finish button all end the pairing workflow through the view model
 * and then start the remote control screen as a new task. The view model and the overlay are
 * started in OnStart and stopped in OnStop, and the button handler is attached and detached in the
 * same pair of calls.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages;
using Norlebex.MobileApps.UserInterface.RemoteControl;
using Norlebex.MobileApps.UserInterface.Extensions;
using LocalizationKeys = Norlebex.MobileApps.Localization.LocalizationKeys;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    [Activity(Theme = "@style/PairingWorkflowTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class AccessoryConnectedActivity : ActivityBase
    {
        private readonly AccessoryConnectedViewModel _viewModel = CompositionRoot.Container.Resolve<AccessoryConnectedViewModel>();
        readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();

        /// <summary>
        /// Maps each product to its connected-state drawable; products missing from the map are
        /// shown with the Com image.
        /// </summary>
        private static readonly Dictionary<ProductId, int> ConnectedImageResources = new Dictionary<ProductId, int>
        {
            { ProductId.Com, Resource.Drawable.AccessoryConnectedComDevice },
            { ProductId.ComPilot2, Resource.Drawable.AccessoryConnectedComPilotDevice }
        };

        private Button _finishButton;
        private DemoOverlayViewBase _demoOverlayView;
   
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The overlay view becomes the content root, so the FindViewById calls below search
            // inside the layout that the factory inflated into it.
            _demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.AccessoryConnectedDemoOverlay);
            SetContentView(_demoOverlayView);
     
            _finishButton = FindViewById<Button>(Resource.Id.finishButton);
            SetConnectedImage();
        }

        private void SetConnectedImage()
        {
            var connectedImageView = FindViewById<ImageView>(Resource.Id.accessoryConnectedImage);

            // Example: ProductId.ComPilot2 finds its own drawable, while any product id other than
            // Com or ComPilot2 falls through to the Com entry.
            if (ConnectedImageResources.ContainsKey(_viewModel.ProductId))
            {
                connectedImageView.SetImageDrawable(Resources.GetDrawable(ConnectedImageResources[_viewModel.ProductId]));
            }
            else
            {
                connectedImageView.SetImageDrawable(Resources.GetDrawable(ConnectedImageResources[ProductId.Com]));
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            _viewModel.Start();
            _demoOverlayView.Start();

            // Subscribing here and unsubscribing in OnStop keeps exactly one handler attached
            // across stop and restart cycles.
            _finishButton.Click += OnFinishButtonOnClick;

            // Labels are translated on every start, so a language change is picked up when the
            // activity comes back.
            TranslateLabels();
        }

        protected override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
            _demoOverlayView.Stop();

            _finishButton.Click -= OnFinishButtonOnClick;
        }

        /// <summary>
        /// Back does not step through the earlier pairing screens; it ends the workflow just like
        /// the finish button.
        /// </summary>
        public override void OnBackPressed()
        {
            FinishPairingWorkflow();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                FinishPairingWorkflow();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void OnFinishButtonOnClick(object s, System.EventArgs e)
        {
            FinishPairingWorkflow();
        }

        private void FinishPairingWorkflow()
        {
            // The workflow is ended in the view model before the remote control activity is
            // launched.
            _viewModel.EndPairingWorkflow();
            StartRemoteControl();
        }

        private void StartRemoteControl()
        {
            var intent = new Intent(this, typeof(RemoteControlMasterActivity));
            // NewTask combined with ClearTask empties the current task, so the pairing activities
            // leave the back stack and the remote control screen becomes its root.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(intent);
        }

        private void TranslateLabels()
        {
            SetActivityTitleTranslation(LocalizationKeys.AccessoryConnected.Title);

            _finishButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnected.FinishedMessage);

            Resource.Id.messageConnected.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConnected.ConnectedMessage);
        }
    }
}
