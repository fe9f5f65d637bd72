using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayVersion
{
    /// <summary>
    /// Defines the WAP Master interface for the PAPI relay version functions.
    /// </summary>
    public interface IRelayVersionMaster : IMasterProtocol
    {
        /// <summary>
        /// Gets the version of the implemented Wireless Module Interface.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the current version on success.</returns>
        Task<Version> GetApiVersionAsync();
    }
}
