namespace Norlebex.MobileApps.UserInterface.Introduction
{
    using System;
    using Android.App;
    using Android.Support.V13.App;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Presentation.Localization;

    /// <summary>
    /// Splits the introduction into several stages/fragments to be shown with a <see cref="FragmentPagerAdapter"/>.
    /// </summary>
    public sealed class IntroductionFragmentAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// Number of introduction stages shown in the introduction.
        /// </summary>
        private const int StageCount = 3;

        /// <summary>
        /// The translation manager.
        /// </summary>
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntroductionFragmentAdapter" /> class.
        /// </summary>
        /// <param name="fragmentManager">The fragment manager.</param>
        /// <param name="translationManager">The translation manager.</param>
        public IntroductionFragmentAdapter(FragmentManager fragmentManager, ITranslationManager translationManager) : base(fragmentManager)
        {
            // Every stage fragment receives this manager, so null is rejected up front.
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// Gets the number of introduction stages.
        /// </summary>
        /// <value>The number of fragments.</value>
        public override int Count
        {
            get
            {
                // Must equal the number of cases handled in GetItem; a larger count makes the
                // pager request a position that throws.
                return StageCount;
            }
        }

        /// <summary>
        /// Gets the <see cref="IntroductionStageBaseFragment" /> for the given position.
        /// </summary>
        /// <param name="position">The position of the fragment.</param>
        /// <returns>A new stage introduction fragment.</returns>
        /// <exception cref="System.InvalidOperationException">If the position exceeds the number of stages.</exception>
        public override Fragment GetItem(int position)
        {
            // FragmentPagerAdapter calls this only when no fragment for the position is cached, so
            // each stage is created once per fragment manager.
            switch (position) 
            {
                case 0: 
                    return new IntroductionStageOneFragment(_translationManager);
                case 1: 
                    return new IntroductionStageTwoFragment(_translationManager);
                case 2: 
                    return new IntroductionStageThreeFragment(_translationManager);
                default:
                    // Reached only if Count exceeds the stages listed here.
                    throw new InvalidOperationException("Invalid stage");
            }
        }
    }
}
