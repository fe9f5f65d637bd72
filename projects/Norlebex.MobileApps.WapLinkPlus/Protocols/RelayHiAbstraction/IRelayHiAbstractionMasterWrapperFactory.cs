using System.Threading.Tasks;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
  /// <summary>
  /// Represents a factory for <see cref="IRelayHiAbstractionMasterWrapper"/>.
  /// </summary>
  public interface IRelayHiAbstractionMasterWrapperFactory
  {
    /// <summary>
    /// Determines whether the protocol is supported.
    /// </summary>
    /// <param name="wapLinkPlusMaster">The <see cref="IWapLinkPlusMaster"/> in which the protocol is rooted.</param>
    /// <returns><c>True</c> if the protocol is supported; otherwise, <c>false</c>.</returns>
    bool IsProtocolSupported(IWapLinkPlusMaster wapLinkPlusMaster);

    /// <summary>
    /// Creates a <see cref="IRelayHiAbstractionMasterWrapper"/> implementation.
    /// </summary>
    /// <param name="wapLinkPlusMaster">The <see cref="IWapLinkPlusMaster"/> in which the protocol is rooted.</param>
    /// <returns>The created <see cref="IRelayHiAbstractionMasterWrapper"/> implementation.</returns>
    Task<IRelayHiAbstractionMasterWrapper> GetProtocolWrapperAsync(IWapLinkPlusMaster wapLinkPlusMaster);
  }
}
