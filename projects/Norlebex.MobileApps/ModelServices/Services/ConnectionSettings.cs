/*
 * Holds the connection state and the optional remembered device that ConnectionService shows to
 * the UI. Each value changes only through Update, which raises a property notification for each
 * field that changes and reports whether anything changed, so the service can decide whether to
 * raise SettingsUpdated. Validity is set once in the constructor and never changes.
 */
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Connectivity;
using System;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="IConnectionSettings" />.
    /// </summary>
    public sealed class ConnectionSettings : ValidatableSettingsBase, IConnectionSettings
    {
        private bool _hasPreviouslyConnectedDevice;
        private IDeviceInfo _previouslyConnectedDevice;
        private DeviceConnectionState _connectionState;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSettings"/> class.
        /// </summary>
        public ConnectionSettings()
        {
            // These settings are always valid; Update never changes validity.
            UpdateIsValid(true);
        }

        public bool HasPreviouslyConnectedDevice
        {
            get { return _hasPreviouslyConnectedDevice; }
        }

        public IDeviceInfo PreviouslyConnectedDevice
        {
            get
            {
                // Callers must check HasPreviouslyConnectedDevice first; reading this while it is
                // false throws.
                if (!_hasPreviouslyConnectedDevice)
                {
                    throw new InvalidOperationException("No previously connected device to be retrieved.");
                }

                return _previouslyConnectedDevice;
            }
        }

        public DeviceConnectionState ConnectionState
        {
            get { return _connectionState; }
        }

        public bool Update(IDeviceInfo previouslyConnectedDevice, DeviceConnectionState connectionState)
        {
            // The |= operator, unlike ||, still runs every ChangeAndNotify after an earlier one
            // reports a change.
            var hasChanged = false;
            hasChanged |= ChangeAndNotify(ref _hasPreviouslyConnectedDevice, previouslyConnectedDevice != null, "HasPreviouslyConnectedDevice");

            // When the device is null, the field is cleared without its own notification; the flag
            // above already flipped to false and reported the change. Example: device set, then
            // Update(null, state) turns the flag from true to false, and hasChanged becomes true.
            if (previouslyConnectedDevice == null)
            {
                _previouslyConnectedDevice = null;
            }
            else
            {
                hasChanged |= ChangeAndNotify(ref _previouslyConnectedDevice, previouslyConnectedDevice, "PreviouslyConnectedDevice");
            }

            // The property name strings must match the property names exactly, or listeners bound
            // by name miss the update.
            hasChanged |= ChangeAndNotify(ref _connectionState, connectionState, "ConnectionState");

            return hasChanged;
        }
    }
}
