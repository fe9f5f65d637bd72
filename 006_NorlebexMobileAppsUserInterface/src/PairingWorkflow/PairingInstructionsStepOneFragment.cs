/*
 * Shows the first pairing instruction step, with shared behaviour supplied by
 * PairingInstructionsFragmentBase under the key passed to its constructor. The continue button is
 * labelled from a translated word, and the image is chosen by the selected streamer. Pressing
 * continue pushes step two onto the back stack in the same container.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class PairingInstructionsStepOneFragment : PairingInstructionsFragmentBase
    {
        public PairingInstructionsStepOneFragment() : base("StepOne")
        {
        }

        public PairingInstructionsStepOneFragment(int fragmentContainerId) : base(fragmentContainerId, "StepOne")
        {
        }

        protected override string ContinueButtonText => ViewModel.TranslationManager.TranslateEnum(BasicWord.IStepitup);

        /// <summary>
        /// Step two receives this fragment's container id so it replaces this one in place, and
        /// Back returns here.
        /// </summary>
        protected override void OnContinueClicked(object sender, EventArgs e)
        {
            FragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, new PairingInstructionsStepTwoFragment(FragmentContainerId))
                .SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .Commit();
        }

        protected override void UpdateAccessoryImage()
        {
            switch (ViewModel.SelectedStreamer)
            {
                case Streamer.StreamerProId:
                    var pairingStepOneStreamerPro = Resources.GetDrawable(Resource.Drawable.ImgPairingStepOneStreamerPro);
                    AccessoryImageView.SetImageDrawable(pairingStepOneStreamerPro);
                    break;
                case Streamer.StreamerId:
                    var pairingStepOneStreamer = Resources.GetDrawable(Resource.Drawable.ImgPairingStepOneStreamer);
                    AccessoryImageView.SetImageDrawable(pairingStepOneStreamer);
                    break;
                // Any streamer other than the two known ids throws, so this step is never shown
                // without a matching image.
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported streamer ProductId: {0}", ViewModel.SelectedStreamer));
            }
        }
    }
}
