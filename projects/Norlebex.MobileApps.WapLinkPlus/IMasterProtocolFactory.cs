using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Represents a factory for <see cref="IMasterProtocol"/>.
  /// </summary>
  internal interface IMasterProtocolFactory
  {
    /// <summary>
    /// Creates a <see cref="IMasterProtocol"/> implementation with a specific type.
    /// </summary>
    /// <typeparam name="TProtocol">Type of the requested master protocol.</typeparam>
    /// <param name="wapClient">The <see cref="WapLinkPlusClient"/>.</param>
    /// <param name="wapLock">The <see cref="AsyncLock"/> making <see cref="WapLinkPlusClient"/> thread-safe.</param>
    /// <returns>The created <see cref="IMasterProtocol"/> implementation.</returns>
    Task<ICloseableMasterProtocol> CreateAsync<TProtocol>(WapLinkPlusClient wapClient, AsyncLock wapLock) where TProtocol : IMasterProtocol;

    /// <summary>
    /// Gets a dictionary that maps the type of the protocol controller to the master protocol.
    /// </summary>
    IReadOnlyDictionary<PtclTypes, System.Type> SupportedProtocols { get; }
  }
}
