namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy
{
    /// <summary>
    /// Base interface for all event proxies.
    /// </summary>
    public interface IEventProxy
    {
        /// <summary>
        /// Subscribes and stores all necessary events.
        /// </summary>
        void Subscribe();

        /// <summary>
        /// Unsubscribes from all subscribed events.
        /// </summary>
        void Unsubscribe();
    }
}
