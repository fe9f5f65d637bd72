/*
 * Specialises the shared instructions view model for the app help screen using three fixed values:
 * a count of 8, a translation key prefix and an analytics screen name. The constructor only
 * forwards its services to the base class.
 */
namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    using Norlebex.MobileApps.Core.Presentation.Localization;
    using Norlebex.MobileApps.UserInterface.Analytics;

    public sealed class AppInstructionsViewModel : InstructionsViewModelBase
    {
        public AppInstructionsViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
            : base(translationManager, analyticsLogger)
        {
        }

        public override int LegendItemCount
        {
            get { return 8; }
        }

        public override string TranslationKeyPrefix
        {
            get { return "Help.Instructions.App"; }
        }

        public override string InstructionsAnalyticsScreenName
        {
            get { return "App Controls"; }
        }
    }
}
