/*
 * Configurability states, where Unsupported and Unknown both equal NotConnected (0), so a default
 * value reads as NotConnected.
 */
namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers
{
    public enum StreamerConfigurabilityState
    {
        NotConnected,
        NotConfigurable,
        Configurable,
        Unsupported = NotConnected,
        Unknown = NotConnected
    }
}
