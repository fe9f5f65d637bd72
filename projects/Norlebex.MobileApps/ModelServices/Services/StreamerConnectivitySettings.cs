using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Streamer connectivity settings implementation
    /// </summary>
    public sealed class StreamerConnectivitySettings : Common.ValidatableSettingsBase, IStreamerConnectivitySettings
    {
        /// <summary>
        /// Holds the enum default until the first UpdateSettings call, while validity starts false.
        /// </summary>
        private StreamerConnectabilityState _connectabilityState;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public StreamerConnectivitySettings()
        {
        }

        /// <summary>
        /// Whether the accessory can connect to the hearing instruments
        /// </summary>
        public StreamerConnectabilityState CanAccessoryConnectToHis
        {
            get { return _connectabilityState; }
        }

        /// <summary>
        /// Update IsValid
        /// </summary>
        /// <param name="isValid">the new IsValid value</param>
        /// <returns>True if settings has been updated</returns>
        public new bool UpdateIsValid(bool isValid)
        {
            // Re-exposes the base method publicly so the owning service can set validity
            // separately from the connectability state.
            return base.UpdateIsValid(isValid);
        }
        
        /// <summary>
        /// Update connectability state
        /// </summary>
        /// <param name="connectabilityState">New connectability state</param>
        /// <returns>True if settings has been updated</returns>
        public bool UpdateSettings(StreamerConnectabilityState connectabilityState)
        {
            // Returns false when the state is unchanged, so the service can skip a notification.
            return ChangeAndNotify(ref _connectabilityState, connectabilityState, "CanAccessoryConnectToHis");
        }

    }
}
