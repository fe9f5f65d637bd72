using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
  /// <summary>
  /// Typed access to the RelayHiAbstraction protocol.
  /// </summary>
  public interface IRelayHiAbstractionMasterWrapper
  {
    /// <summary>
    /// Reads the given device objects from a hearing instrument.
    /// </summary>
    /// <param name="hiActionSide">The side of the hearing instrument to read from.</param>
    /// <param name="objectIds">The IDs of the requested objects.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    Task<IEnumerable<IDeviceObjectGroup>> GetObjectsAsync(HiActionSide hiActionSide, IEnumerable<ObjectId> objectIds);
  }
}
