/*
 * Specialises the shared instructions view model for the UDirect3 help screen with fixed values:
 * its own translation key prefix, an analytics screen name and a count of 14. The constructor only
 * forwards its services to the base class.
 */
namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    using Norlebex.MobileApps.Core.Presentation.Localization;
    using Norlebex.MobileApps.UserInterface.Analytics;

    public sealed class UDirect3InstructionsViewModel : InstructionsViewModelBase
    {
        public UDirect3InstructionsViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
            : base(translationManager, analyticsLogger)
        {
        }

        public override int LegendItemCount
        {
            // 14, unlike the 8 returned by the other two instructions view models.
            get { return 14; }
        }

        public override string TranslationKeyPrefix
        {
            get { return "Help.Instructions.UDirect3"; }
        }

        public override string InstructionsAnalyticsScreenName
        {
            get { return "uDirect3 Controls"; }
        }
    }
}
