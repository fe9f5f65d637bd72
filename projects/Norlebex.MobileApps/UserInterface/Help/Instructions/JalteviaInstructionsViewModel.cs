/*
 * Specialises the shared instructions view model for the Jaltevia help screen with fixed values: a
 * count of 8, its own translation key prefix and an analytics screen name. The constructor only
 * forwards its services to the base class.
 */
namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    using Norlebex.MobileApps.Core.Presentation.Localization;
    using Norlebex.MobileApps.UserInterface.Analytics;

    public sealed class JalteviaInstructionsViewModel : InstructionsViewModelBase
    {
        public JalteviaInstructionsViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
            : base(translationManager, analyticsLogger)
        {
        }

        public override int LegendItemCount
        {
            get { return 8; }
        }

        public override string TranslationKeyPrefix
        {
            get { return "Help.Instructions.Jaltevia"; }
        }

        public override string InstructionsAnalyticsScreenName
        {
            get { return "uStream Controls"; }
        }
    }
}
