/*
 * Persists four boolean user settings through the storage service, each under a key built from
 * this class's full type name plus a suffix. Each setting has a retrieve method that supplies a
 * default for an absent key and a store method that writes the value. The analytics opt-out also
 * has HasAnalyticsOptOut, which reports whether its key exists.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Infrastructure.Storage;

namespace Norlebex.MobileApps.AppService
{
  public sealed class Storage : IStorage
  {
    /// <summary>
    /// With the full type name as prefix, a key reads like
    /// "Norlebex.MobileApps.AppService.Storage.IsAdvancedMode". Renaming or moving the class
    /// changes every key, so values saved earlier are no longer found.
    /// </summary>
    private static readonly string IsAdvancedModeKey = string.Concat(typeof(Storage).FullName, ".IsAdvancedMode");
    private static readonly string IsSideSelectionEnabledKey = string.Concat(typeof(Storage).FullName, ".IsSideSelectionEnabled");
    private static readonly string HasUserAcceptedPrivacyPolicy = string.Concat(typeof(Storage).FullName, ".HasUserAcceptedPrivacyPolicy");
    private static readonly string AnalyticsOptOutKey = string.Concat(typeof(Storage).FullName, ".AnalyticsOptOut");

    private readonly IStorageService _storageService;

    public Storage(IStorageService storageService)
    {
      _storageService = Guard.ArgumentNotNull(storageService, "storageService");
    }

    public bool RetrieveIsAdvancedMode()
    {
      // Advanced mode defaults to true when nothing is stored, unlike the other three settings,
      // which default to false.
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
      // This lets callers tell a stored false from no choice yet, since RetrieveAnalyticsOptOut
      // returns false in both cases.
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
  }
}
