/*
 * Holds a single connectability state plus validity and lets the owning service change either one,
 * returning the flag the service uses to decide whether to raise SettingsUpdated.
 */
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="IStreamerConnectivitySettings"/>
    /// </summary>
    public sealed class StreamerConnectivitySettings : ValidatableSettingsBase, IStreamerConnectivitySettings
    {
        private StreamerConnectabilityState _connectabilityState;

        /// <inheritdoc />
        public StreamerConnectabilityState CanAccessoryConnectToHis
        {
            get { return _connectabilityState; }
        }

        /// <summary>
        /// A public wrapper that lets the service set validity from outside the base class.
        /// </summary>
        public bool UpdateIsValid(bool isValid)
        {
            return base.UpdateIsValid(isValid);
        }

        public bool UpdateSettings(StreamerConnectabilityState connectabilityState)
        {
            // Notifies under the public property name CanAccessoryConnectToHis, not the field
            // name.
            return ChangeAndNotify(ref _connectabilityState, connectabilityState, "CanAccessoryConnectToHis");
        }
    }
}
