/*
 * Renders one instruction stage as a pager page. It inflates the stage layout and fills the step
 * image, title, description and instruction picture from the stage passed in.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    /// <summary>
    /// Shows one pairing instruction page in the instructions pager.
    /// </summary>
    public sealed class InstructionStageFragment : ViewPagerFragmentBase
    {
        private readonly IInstructionStage _stage;

        public InstructionStageFragment(IInstructionStage stage)
        {
            _stage = Guard.ArgumentNotNull(stage, nameof(stage));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment system adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.InstructionStageView, container, false);

            // StepNumber is not shown; the step appears only through its image resource.
            view.FindViewById<ImageView>(Resource.Id.InstructionStage_StepNumberImage).SetImageDrawable(Resources.GetDrawable(_stage.StepNumberImage));
            view.FindViewById<TextView>(Resource.Id.InstructionStage_Title).Text = _stage.Title;
            view.FindViewById<TextView>(Resource.Id.InstructionStage_Description).Text = _stage.Description;
            view.FindViewById<ImageView>(Resource.Id.InstructionStage_Image).SetImageDrawable(Resources.GetDrawable(_stage.InstructionImage));

            return view;
        }
    }
}
