/*
 * Feeds a pager with one InstructionStageFragment per stage produced by the given factory,
 * numbering the stages once when the adapter is built.
 */
using System.Collections.Generic;
using Android.App;
using Android.Support.V13.App;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.Adapters
{
    /// <summary>
    /// One pager page per stage of the factory; each stage is numbered by its position, starting at 1.
    /// </summary>
    public sealed class InstructionFragmentAdapter : FragmentPagerAdapter
    {
        private readonly IList<IInstructionStage> _stages;

        public InstructionFragmentAdapter(FragmentManager fragmentManager, IInstructionStageFactory stageFactory) : base(fragmentManager)
        {
            _stages = Guard.ArgumentNotNull(stageFactory, nameof(stageFactory)).CreateStages();

            for (var position = 0; position < _stages.Count; position++)
            {
                // Step numbers follow list position and overwrite any value the factory set; three
                // stages get 1, 2 and 3.
                _stages[position].StepNumber = position + 1;
            }
        }

        public override int Count
        {
            get { return _stages.Count; }
        }

        public override Fragment GetItem(int position)
        {
            // A new fragment is built for each requested page. Position must lie between 0 and
            // Count - 1, or the list indexer throws.
            return new InstructionStageFragment(_stages[position]);
        }
    }
}
