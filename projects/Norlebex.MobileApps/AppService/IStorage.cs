/*
 * Persists boolean app settings through matching Retrieve and Store calls; analytics opt-out also
 * has a separate HasAnalyticsOptOut query.
 */
namespace Norlebex.MobileApps.AppService
{
    public interface IStorage
    {
        bool RetrieveIsAdvancedMode();
        void StoreIsAdvancedMode(bool isAdvancedMode);

        bool RetrieveIsSideSelectionEnabled();
        void StoreIsSideSelectionEnabled(bool isSideSelectionEnabled);

        bool RetrieveHasUserAcceptedPrivacyPolicy();

        void StoreHasUserAcceptedPrivacyPolicy(bool hasUserAcceptedPrivacyPolicy);

        bool HasAnalyticsOptOut();

        bool RetrieveAnalyticsOptOut();

        void StoreAnalyticsOptOut(bool optOut);
    }
}
