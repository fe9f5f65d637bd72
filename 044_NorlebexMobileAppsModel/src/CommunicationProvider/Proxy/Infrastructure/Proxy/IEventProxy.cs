namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy
{
    /// <summary>
    /// Interface representing a basic event proxy.
    /// Event proxy might subscribe and unsubscribe for events which are proxied.
    /// </summary>
    public interface IEventProxy
    {
        /// <summary>
        /// Subscribe for event from real communication provider 
        /// </summary>
        void Subscribe();

        /// <summary>
        /// Unsubscribe for event from real communication provider 
        /// </summary>
        void Unsubscribe();
    }
}
