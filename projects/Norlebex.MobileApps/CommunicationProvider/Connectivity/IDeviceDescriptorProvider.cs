/*
 * Exposes the devices that were connected before as a read-only observable collection, so
 * consumers cannot add or remove entries through this interface.
 */
using Norlebex.MobileApps.Core.Collections;


namespace Norlebex.MobileApps.CommunicationProvider.Connectivity
{
    public interface IDeviceDescriptorProvider
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        IReadOnlyObservableCollection<IDeviceDescriptor> PreviouslyConnectedDevices { get; }
        #endregion
    }
}
