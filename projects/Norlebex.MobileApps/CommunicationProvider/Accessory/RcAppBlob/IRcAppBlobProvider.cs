using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    /// <summary>
    /// Reads the RC app blob and its identifying GUID from a connected accessory.
    /// </summary>
    public interface IRcAppBlobProvider
    {
        /// <summary>
        /// Gets the rc application blob file
        /// </summary>
        /// <param name="connection">The connection</param>
        /// <param name="guid">The ccuid guid</param>
        /// <returns>The RC app blob container</returns>
        Task<IRcAppBlobResult<Accessory.Fitting.RcAppBlobContainer>> GetRcAppBlobAsync(IWapConnection connection, Guid guid);

        /// <summary>
        /// Gets the rc application blob guid
        /// </summary>
        /// <param name="connection">The connection</param>
        /// <returns>The RC app blob provider result</returns>
        Task<IRcAppBlobResult<Guid>> GetRcAppBlobGuidAsync(IWapConnection connection);
    }

    /// <summary>
    /// Outcome of a blob read; callers check WasSuccessful before using Data.
    /// </summary>
    public interface IRcAppBlobResult<out TData>
    {
        /// <summary>
        /// Only meaningful when WasSuccessful is true.
        /// </summary>
        TData Data { get; }

        bool WasSuccessful { get; }

        /// <summary>
        /// Reason for failure; Unknown is the default value when nothing more specific applies.
        /// </summary>
        RcAppBlobFailure RcAppBlobFailure { get; }

        /// <summary>
        /// Free-text detail to accompany the failure reason.
        /// </summary>
        string Description { get; }
    }

    /// <summary>
    /// Why reading the RC app blob did not yield usable data.
    /// </summary>
    public enum RcAppBlobFailure
    {
        Unknown,
        /// <summary>
        /// The accessory holds no fitting data to read.
        /// </summary>
        NotFitted,
        /// <summary>
        /// The blob cannot be used until the application is upgraded.
        /// </summary>
        ApplicationUpgradeRequired,
        InvalidBlob
    }
}
