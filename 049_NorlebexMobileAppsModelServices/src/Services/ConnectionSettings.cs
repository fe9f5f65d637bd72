/*
 * Holds the connection state and the first previously connected device as read-only values that
 * change only through Update, which returns whether anything differed so the caller can decide
 * whether to raise its own event.
 */
using Norlebex.MobileApps.Model.Communication;
using System;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.ModelServices.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ConnectionSettings : ValidatableSettingsBase, IConnectionSettings
    {
        private bool _hasPreviouslyConnectedDevice;
        private IDeviceInfo _previouslyConnectedDevice;
        private DeviceConnectionState _connectionState;

        public ConnectionSettings()
        {
            // Starts valid, and Update never touches validity, so the instance stays valid.
            UpdateIsValid(isValid: true);
        }

        public bool HasPreviouslyConnectedDevice
        {
            get { return _hasPreviouslyConnectedDevice; }
        }

        public IDeviceInfo PreviouslyConnectedDevice
        {
            get
            {
                if (!_hasPreviouslyConnectedDevice)
                {
                    // Callers must check HasPreviouslyConnectedDevice first; reading this while it
                    // is false throws instead of returning null.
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
            var settingsWereUpdated = false;

            // The flags are combined with |= so every field is still compared after an earlier
            // change is found; a short-circuiting || would skip the later updates.
            settingsWereUpdated |= ChangeAndNotify(ref _hasPreviouslyConnectedDevice, previouslyConnectedDevice != null,
                "HasPreviouslyConnectedDevice");

            if (previouslyConnectedDevice == null)
            {
                // Cleared directly with no notification of its own. The change is reported through
                // HasPreviouslyConnectedDevice, and the getter throws in this state anyway.
                _previouslyConnectedDevice = null;
            }
            else
            {
                settingsWereUpdated |= ChangeAndNotify(ref _previouslyConnectedDevice, previouslyConnectedDevice,
                    "PreviouslyConnectedDevice");
            }

            settingsWereUpdated |= ChangeAndNotify(ref _connectionState, connectionState, "ConnectionState");

            return settingsWereUpdated;
        }
    }
}
