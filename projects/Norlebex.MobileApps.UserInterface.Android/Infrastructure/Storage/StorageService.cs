/*
 * Reads and writes bool and string values in one private shared-preferences file named by
 * PreferencesName, opened once in the constructor. Each store or remove opens its own editor and
 * commits it at once, so the change is written before the call returns.
 */
using Android.Content;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Infrastructure.Storage
{
    /// <summary>
    /// Keeps the app's values in the Android shared preferences.
    /// </summary>
    public sealed class StorageService : IStorageService
    {
        private const string PreferencesName = "Norlebex.MobileApps.Storage";

        private readonly ISharedPreferences _preferences;

        public StorageService(Context context)
        {
            _preferences = Guard.ArgumentNotNull(context, nameof(context)).GetSharedPreferences(PreferencesName, FileCreationMode.Private);
        }

        public bool HasKey(string key) => _preferences.Contains(key);

        /// <summary>
        /// The default is returned only when the key is absent.
        /// </summary>
        public bool RetrieveBool(string key, bool defaultValue) => _preferences.GetBoolean(key, defaultValue);

        public void StoreBool(string key, bool value) => _preferences.Edit().PutBoolean(key, value).Commit();

        /// <summary>
        /// Returns null for a missing key.
        /// </summary>
        public string RetrieveString(string key) => _preferences.GetString(key, null);

        public void StoreString(string key, string value) => _preferences.Edit().PutString(key, value).Commit();

        public void Remove(string key) => _preferences.Edit().Remove(key).Commit();
    }
}
