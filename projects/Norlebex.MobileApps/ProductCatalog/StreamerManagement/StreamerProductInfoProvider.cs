/*
 * Builds a fixed table of streamer product descriptions, keyed by device name, when the provider
 * is constructed, and answers lookups by name or by device descriptor. A null descriptor or an
 * unknown name gets the fallback entry stored under the empty-string key, whose product id is
 * None. The allowed-name list is derived from the table without that fallback entry. Each name
 * lookup checks that list before indexing the dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.ProductCatalog.StreamerManagement
{
    /// <summary>
    /// Implements a streamer information provider class
    /// </summary>
    public sealed class StreamerProductInfoProvider : IStreamerProductInfoProvider
    {
        #region Fields

        private const string ComPilotName = "Elroto ComPilot";
        private const string ComPilot2Name = "Elroto ComPilot II";
        private const string ComPilotAir2Name = "Elroto ComPilot Air II";
        /// <summary>
        /// Filled only by CreateStreamerProductInfos, so every lookup relies on the constructor
        /// having run.
        /// </summary>
        private Dictionary<string, IStreamerProductInfo> _streamerProductInfos;

        #endregion Fields

        #region Constructors

        public StreamerProductInfoProvider()
        {
            CreateStreamerProductInfos();
        }

        #endregion Constructors

        #region Methods

        public IStreamerProductInfo RetrieveProductInfo(IDeviceDescriptor descriptor)
        {
            return descriptor != null ? RetrieveStreamerProductInfoByName(descriptor.Name) : StreamerProductInfo.NullInstance;
        }

        public IStreamerProductInfo RetrieveStreamerProductInfoByName(string deviceName)
        {
            // A name missing from the allowed list falls through to the empty-string entry, so the
            // indexer is only used on keys known to exist.
            return GetAllowedDeviceNames().Contains(deviceName) ? _streamerProductInfos[deviceName] : _streamerProductInfos[string.Empty];
        }

        public IEnumerable<string> GetAllowedDeviceNames()
        {
            // Rebuilt on every call; filtering out ProductId.None keeps the fallback entry's empty
            // name from counting as allowed.
            return _streamerProductInfos.Values.Cast<StreamerProductInfo>().Where(streamerProductInfo => streamerProductInfo.ProductId != ProductId.None)
                .Select(streamerProductInfo => streamerProductInfo.BluetoothPairingName).ToList();
        }

        private void CreateStreamerProductInfos()
        {
            // ComPilot II and ComPilot Air II share this one version object, version 5.1.0.0.
            var compilot2Version = new AccessoryVersionInfo(true, new System.Version(5, 1, 0, 0));
            _streamerProductInfos = new Dictionary<string, IStreamerProductInfo>();
            AddStreamerProductInfo(ComPilot2Name, ProductId.ComPilot2, new[] { StreamerButton.NONE, StreamerButton.Volume }, true, false, compilot2Version);
            AddStreamerProductInfo(ComPilotAir2Name, ProductId.ComPilotAir2, new[] { StreamerButton.NONE }, false, false, compilot2Version);
            AddStreamerProductInfo(ComPilotName, ProductId.ComPilot, new[] { StreamerButton.NONE, StreamerButton.Volume }, true, true, AccessoryVersionInfo.UnknownVersionInfo);
            // Lookups depend on this fallback entry existing. A repeated device name would make
            // Dictionary.Add throw during construction.
            AddStreamerProductInfo(string.Empty, ProductId.None, new StreamerButton[] { }, false, false, AccessoryVersionInfo.UnknownVersionInfo);
        }

        private void AddStreamerProductInfo(string deviceName, ProductId productId,
            IEnumerable<StreamerButton> streamerButtons, bool hasNeckloop, bool isLegacy, AccessoryVersionInfo accessoryVersionInfo)
        {
            _streamerProductInfos.Add(deviceName,
                new StreamerProductInfo(productId, streamerButtons, hasNeckloop, deviceName, isLegacy, accessoryVersionInfo));
        }

        #endregion Methods
    }
}
