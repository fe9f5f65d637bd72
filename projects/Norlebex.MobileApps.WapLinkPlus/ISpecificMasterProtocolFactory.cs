using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Representing a protocol-specific <see cref="IMasterProtocolFactory"/>.
  /// </summary>
  internal interface ISpecificMasterProtocolFactory
  {
    /// <summary>
    /// Gets the type of the protocol.
    /// </summary>
    System.Type Type { get; }

    /// <summary>
    /// Gets the type associated to the protocol.
    /// </summary>
    PtclTypes PtclType { get; }

    /// <summary>
    /// Creates a <see cref="IMasterProtocol"/> object.
    /// </summary>
    /// <param name="wapClient">The <see cref="WapLinkPlusClient"/>.</param>
    /// <param name="wapLock">The <see cref="AsyncLock"/> making <see cref="WapLinkPlusClient"/> thread-safe.</param>
    /// <returns>The created <see cref="IMasterProtocol"/> object.</returns>
    Task<ICloseableMasterProtocol> CreateAsync(WapLinkPlusClient wapClient, AsyncLock wapLock);
  }
}
