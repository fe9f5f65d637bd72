/*
 * Snapshot filled by PairingService: discovered devices, the discovering flag and the pairing
 * state per device. Each field is set through ChangeAndNotify with the property name to notify
 * for, and each update method reports whether anything changed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Norlebex.MobileApps.Model.Services;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class PairingSettings : ValidatableSettingsBase, IPairingSettings
    {
        /// <summary>
        /// Both collections start empty rather than null, so readers can enumerate them before the
        /// first update.
        /// </summary>
        private ReadOnlyCollection<IDeviceInfo> _discoveredDevices = new ReadOnlyCollection<IDeviceInfo>(new IDeviceInfo[0]);
        private IReadOnlyDictionary<IDeviceInfo, PairingState> _activePairingRequests = new ReadOnlyDictionary<IDeviceInfo, PairingState>(new Dictionary<IDeviceInfo, PairingState>());
        private bool _isDiscovering;

        public IReadOnlyList<IDeviceInfo> DiscoveredDevices
        {
            get { return _discoveredDevices; }
        }

        public IReadOnlyDictionary<IDeviceInfo, PairingState> ActivePairingRequests
        {
            get { return _activePairingRequests; }
        }

        public bool IsDiscovering
        {
            get { return _isDiscovering; }
        }

        public bool Update(bool isValid, IDeviceInfo[] discoveredDevices, bool isDiscovering)
        {
            var changed = false;
            // Uses |= rather than ||, so all three updates run and can notify even after an
            // earlier one reported a change.
            changed |= UpdateIsValid(isValid);
            changed |= ChangeAndNotify(ref _discoveredDevices, discoveredDevices, "DiscoveredDevices");
            changed |= ChangeAndNotify(ref _isDiscovering, isDiscovering, "IsDiscovering");
            return changed;
        }

        public bool UpdateActivePairingRequests(IDictionary<IDeviceInfo, PairingState> activePairingRequests)
        {
            // Copies the caller's map, so later writes to it do not show through this snapshot.
            var requests = new ReadOnlyDictionary<IDeviceInfo, PairingState>(new Dictionary<IDeviceInfo, PairingState>(activePairingRequests));
            return ChangeAndNotify(ref _activePairingRequests, requests, "ActivePairingRequests");
        }
    }
}
