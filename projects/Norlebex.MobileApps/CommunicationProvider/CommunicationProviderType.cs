/*
 * Lists the kinds of communication provider; Unknown comes first, so it is the default value.
 */
namespace Norlebex.MobileApps.CommunicationProvider
{
    public enum CommunicationProviderType
    {
        Unknown,
        Demo,
        Accessory
    }
}
