/*
 * Typed wrapper over a key-value storage service that persists four boolean settings. Each key is
 * the class's full type name plus the setting name. Stored values are therefore tied to this
 * type's namespace and name. Advanced mode defaults to true and the other settings default to
 * false. HasAnalyticsOptOut reports whether an opt-out value exists at all, so callers can tell an
 * explicitly stored false from the default.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Infrastructure.Storage;

namespace Norlebex.MobileApps.AppService
{
    public sealed class Storage : IStorage
    {
        public Storage(IStorageService storageService)
        {
            _storageService = Guard.ArgumentNotNull(storageService, nameof(storageService));
        }

        public bool RetrieveIsAdvancedMode()
        {
            // When no value has been stored, advanced mode counts as on.
            return _storageService.RetrieveBool(IsAdvancedModeKey, true);
        }

        public void StoreIsAdvancedMode(bool isAdvancedMode)
        {
            _storageService.StoreBool(IsAdvancedModeKey, isAdvancedMode);
        }

        public bool RetrieveIsSideSelectionEnabled()
        {
            return _storageService.RetrieveBool(IsSideSelectionEnabledKey, false);
        }

        public void StoreIsSideSelectionEnabled(bool isSideSelectionEnabled)
        {
            _storageService.StoreBool(IsSideSelectionEnabledKey, isSideSelectionEnabled);
        }

        public bool RetrieveHasUserAcceptedPrivacyPolicy()
        {
            return _storageService.RetrieveBool(HasUserAcceptedPrivacyPolicy, false);
        }

        public void StoreHasUserAcceptedPrivacyPolicy(bool hasUserConsentSelectionBeenMade)
        {
            _storageService.StoreBool(HasUserAcceptedPrivacyPolicy, hasUserConsentSelectionBeenMade);
        }

        public bool HasAnalyticsOptOut()
        {
            // This tests for the key's presence, not its value, so a stored false still returns
            // true.
            return _storageService.HasKey(AnalyticsOptOutKey);
        }

        public bool RetrieveAnalyticsOptOut()
        {
            return _storageService.RetrieveBool(AnalyticsOptOutKey, false);
        }

        public void StoreAnalyticsOptOut(bool optOut)
        {
            _storageService.StoreBool(AnalyticsOptOutKey, optOut);
        }

        /// <summary>
        /// For example, this yields "Norlebex.MobileApps.AppService.Storage.IsAdvancedMode".
        /// Renaming or moving the class changes every key, and values stored earlier would no
        /// longer be found.
        /// </summary>
        private static readonly string IsAdvancedModeKey = $"{typeof(Storage).FullName}.IsAdvancedMode";
        private static readonly string IsSideSelectionEnabledKey = $"{typeof(Storage).FullName}.IsSideSelectionEnabled";
        private static readonly string HasUserAcceptedPrivacyPolicy = $"{typeof(Storage).FullName}.HasUserAcceptedPrivacyPolicy";
        private static readonly string AnalyticsOptOutKey = $"{typeof(Storage).FullName}.AnalyticsOptOut";
        private readonly IStorageService _storageService;
    }
}
