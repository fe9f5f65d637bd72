/*
 * Shows the second pairing instruction step, built like step one on
 * PairingInstructionsFragmentBase but with its own key, button label and images. Its continue
 * action moves the workflow on to PairingConnectionFragment, which displays the connection
 * progress.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public class PairingInstructionsStepTwoFragment : PairingInstructionsFragmentBase
    {
        public PairingInstructionsStepTwoFragment() : base("StepTwo")
        {
        }

        public PairingInstructionsStepTwoFragment(int fragmentContainerId) : base(fragmentContainerId, "StepTwo")
        {
        }

        protected override string ContinueButtonText => ViewModel.TranslationManager.TranslateEnum(BasicWord.Continue);

        /// <summary>
        /// The connection screen gets this fragment's container id and goes on the back stack, so
        /// Back from it returns to this step.
        /// </summary>
        protected override void OnContinueClicked(object sender, EventArgs e)
        {
            FragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, new PairingConnectionFragment(FragmentContainerId))
                .SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .Commit();
        }

        protected override void UpdateAccessoryImage()
        {
            switch (ViewModel.SelectedStreamer)
            {
                case Streamer.StreamerProId:
                    var pairingStepTwoStreamerPro = Resources.GetDrawable(Resource.Drawable.ImgPairingStepTwoStreamerPro);
                    AccessoryImageView.SetImageDrawable(pairingStepTwoStreamerPro);
                    break;
                case Streamer.StreamerId:
                    var pairingStepTwoStreamer = Resources.GetDrawable(Resource.Drawable.ImgPairingStepTwoStreamer);
                    AccessoryImageView.SetImageDrawable(pairingStepTwoStreamer);
                    break;
                // Unknown streamer ids throw here, whereas PairingConnectionFragment ignores them.
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported streamer ProductId: {0}", ViewModel.SelectedStreamer));
            }
        }
    }
}
