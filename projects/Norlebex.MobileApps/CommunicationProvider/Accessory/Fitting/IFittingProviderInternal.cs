using System;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    /// <summary>
    /// Internal fitting data interface
    /// </summary>
    public interface IFittingProviderInternal : CommunicationProvider.Fitting.IFittingProvider
    {
        /// <summary>
        /// Updates the fitting parameters from the blob,
        /// according to the value of the guid set on the RC+
        /// </summary>
        /// <param name="blobContainer">The fitting blob container</param>
        void UpdateFittingData(RcAppBlobContainer blobContainer);

        /// <summary>
        /// Clears the fitting data.
        /// </summary>
        void ClearFittingData();

        /// <summary>
        /// Determines whether [should fitting data be updated] [the specified new unique identifier].
        /// </summary>
        /// <param name="newGuid">The new unique identifier.</param>
        /// <returns><c>true</c> if [should fitting data be updated] [the specified new unique identifier]; otherwise, <c>false</c>.</returns>
        bool ShouldFittingDataBeUpdated(Guid newGuid);
    }
}
