using System.Threading.Tasks;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
  /// <summary>
  /// Master's physical layer API of the RelayHiAbstraction protocol.
  /// </summary>
  public interface IRelayHiAbstractionMaster : IMasterProtocol
  {
    /// <summary>
    /// Reads the given device objects from a hearing instrument.
    /// </summary>
    /// <param name="hiActionSide">The side of the hearing instrument to read from.</param>
    /// <param name="objectIds">The IDs of the requested objects.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    Task<HiSerializedData> GetObjectsAsync(HiActionSide hiActionSide, ushort[] objectIds);
  }
}
