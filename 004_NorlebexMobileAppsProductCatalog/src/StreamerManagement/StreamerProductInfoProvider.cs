/*
 * Maps a Bluetooth device name to streamer product info. The constructor fills a name-keyed
 * dictionary with four known streamers plus a fallback entry under the empty string with
 * ProductId.NULL. Lookups by name return that fallback for unrecognised names, while a null
 * descriptor yields StreamerProductInfo.NullInstance instead. GetAllowedDeviceNames derives the
 * recognised names from the table on every call.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.ProductCatalog.StreamerManagement
{
    public sealed class StreamerProductInfoProvider : IStreamerProductInfoProvider
    {
        private Dictionary<string, IStreamerProductInfo> _streamerProductInfos;

        private const string UDirectName = "uDirect";
        private const string UDirect2Name = "Dorvenia uDirect2";
        private const string UDirect3Name = "uDirect 3";
        private const string JalteviaName = "uStream";

        public StreamerProductInfoProvider()
        {
            CreateStreamerProductInfos();
        }

        public IStreamerProductInfo RetrieveProductInfo(IDeviceDescriptor descriptor)
        {
            if (descriptor != null)
            {
                string deviceName = descriptor.Name;
                return RetrieveStreamerProductInfoByName(deviceName);
            }
            return StreamerProductInfo.NullInstance;
        }

        public IStreamerProductInfo RetrieveStreamerProductInfoByName(string deviceName)
        {
            // The check uses the entries' BluetoothPairingName values, then indexes by deviceName
            // as the key. The match is case-sensitive: "uDirect 3" returns its own entry, while
            // "uDirect3" or a null name returns the empty-key fallback.
            return !GetAllowedDeviceNames().Contains(deviceName) ? _streamerProductInfos[string.Empty] : _streamerProductInfos[deviceName];
        }

        public IEnumerable<string> GetAllowedDeviceNames()
        {
            // Rebuilds the list on every call and skips the fallback entry. The Cast would throw
            // if the dictionary held any other IStreamerProductInfo type, but entries are only
            // added through AddStreamerProductInfo.
            return _streamerProductInfos.Values.Cast<StreamerProductInfo>().Where(streamerProductInfo => streamerProductInfo.ProductId != ProductId.NULL).Select(streamerProductInfo => streamerProductInfo.BluetoothPairingName).ToList();
        }

        private void CreateStreamerProductInfos()
        {
            const bool isVcaAvailable = true;
            // This single instance is shared by the uDirect 3 and uStream entries; the legacy
            // entries use UnknownVersionInfo.
            var accessoryVersionInfo = new AccessoryVersionInfo(isVcaAvailable, new System.Version(5, 1, 0, 0));

            _streamerProductInfos = new Dictionary<string, IStreamerProductInfo>();

            AddStreamerProductInfo(UDirect3Name, ProductId.PrelimUDirect3, new[] {StreamerButton.NONE, StreamerButton.DORVENIA_BUTTON}, true, false, accessoryVersionInfo);
            AddStreamerProductInfo(JalteviaName, ProductId.JalteviaUStream, new[] { StreamerButton.NONE }, false, false, accessoryVersionInfo);
            AddStreamerProductInfo(UDirectName, ProductId.UDirect, new[] {StreamerButton.NONE, StreamerButton.DORVENIA_BUTTON}, true, true, AccessoryVersionInfo.UnknownVersionInfo);
            AddStreamerProductInfo(UDirect2Name, ProductId.UDirect2, new[] {StreamerButton.NONE, StreamerButton.DORVENIA_BUTTON}, true, true, AccessoryVersionInfo.UnknownVersionInfo);
            // This fallback entry must exist, because RetrieveStreamerProductInfoByName indexes
            // the empty key directly for every unrecognised name.
            AddStreamerProductInfo(string.Empty, ProductId.NULL, new StreamerButton[]{}, false, false, AccessoryVersionInfo.UnknownVersionInfo);
        }

        private void AddStreamerProductInfo(string deviceName, ProductId productId, IEnumerable<StreamerButton> streamerButtons, bool hasNeckloop, bool isLegacy, AccessoryVersionInfo accessoryVersionInfo)
        {
            // Dictionary.Add throws on a duplicate name, so each device name can be registered
            // only once.
            _streamerProductInfos.Add(deviceName, new StreamerProductInfo(productId, streamerButtons, hasNeckloop, deviceName, isLegacy, accessoryVersionInfo));
        }
    }
}
