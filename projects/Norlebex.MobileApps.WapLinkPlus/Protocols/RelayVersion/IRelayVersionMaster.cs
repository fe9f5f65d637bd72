namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayVersion
{
    using System;
    using System.Threading.Tasks;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// Interface to the master side of RelayVersion protocol.
    /// </summary>
    public interface IRelayVersionMaster : IMasterProtocol
    {
        /// <summary>
        /// Gets current version of UDAPI v2 on Android
        /// </summary>
        /// <returns>Task for this call. Version value.</returns>
        Task<Version> GetApiVersionAsync();
    }
}
