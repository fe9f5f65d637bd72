namespace Norlebex.MobileApps.Infrastructure.Storage
{
    public interface IStorageService
    {
        bool HasKey(string key);

        bool RetrieveBool(string key, bool defaultValue);

        void StoreBool(string key, bool value);

        /// <summary>
        /// Returns null when nothing is stored under the key.
        /// </summary>
        string RetrieveString(string key);

        void StoreString(string key, string value);

        void Remove(string key);
    }
}
