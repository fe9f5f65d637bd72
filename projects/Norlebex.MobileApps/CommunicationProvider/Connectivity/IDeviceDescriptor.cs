/*
 * Describes a device through the one member every implementation must provide, its Name.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Connectivity
{
    public interface IDeviceDescriptor
    {
        #region Properties

        string Name { get; }
        #endregion
    }
}
