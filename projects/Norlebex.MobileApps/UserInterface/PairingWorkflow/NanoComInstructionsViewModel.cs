/*
 * A view model for a pairing instruction screen that records one analytics event in the Pairing
 * category each time it starts. It also hands its translation manager and analytics logger to the
 * view through read-only properties.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class NanoComInstructionsViewModel : Common.ViewModelBase
    {
        #region Fields

        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        #endregion

        #region Construction

        public NanoComInstructionsViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            // The values returned by the Guard calls are what get stored, so both fields are set
            // once here and never reassigned.
            _translationManager = Core.Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Core.Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        #endregion

        #region Overrides

        public override void Start()
        {
            // The base start logic runs first, so the event below is logged only if base.Start
            // returns without throwing.
            base.Start();

            // This runs on every Start call, so starting the same instance again logs the event
            // again.
            _analyticsLogger.LogEvent(AnalyticEventCategory.Pairing,
                                      AnalyticEventAction.Instruction,
                                      AnalyticEventLabel.ComPilotAir2);
        }

        #endregion

        #region Public Members

        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        public IDefaultAnalyticsLogger AnalyticsLogger
        {
            get
            {
                return _analyticsLogger;
            }
        }

        #endregion
    }
}
