using System.Threading.Tasks;

using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction.Types;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction
{
    /// <summary>
    /// Represents the hearing instrument abstraction interface.
    /// </summary>
    public interface IRelayHiAbstractionMaster : IMasterProtocol
    {
        /// <summary>
        /// Gets serialized objects of a hearing instrument.
        /// </summary>
        /// <param name="hiActionSide">The hearing instrument action side.</param>
        /// <param name="objectIds">The object ids to be retrieved.</param>
        /// <returns>Returns a <see cref="Task"/> that contains the serialized hearing instrument data on success.</returns>
        Task<HiSerializedData> GetObjectsAsync(HiActionSide hiActionSide, ushort[] objectIds);
    }
}
