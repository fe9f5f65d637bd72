/*
 * Adds members to store a blob container's fitting data, clear it, and check by GUID whether an
 * update is due.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    using System;
    using Norlebex.MobileApps.CommunicationProvider.Fitting;

    public interface IFittingProviderInternal : IFittingProvider
    {
        void UpdateFittingData(RcAppBlobContainer blobContainer);

        void ClearFittingData();

        bool ShouldFittingDataBeUpdated(Guid newGuid);
    }
}
