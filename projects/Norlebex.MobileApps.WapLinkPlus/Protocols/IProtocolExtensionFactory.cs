using System.Threading.Tasks;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols
{
  /// <summary>
  /// Represents a factory for protocol extensions.
  /// </summary>
  /// <typeparam name="TProtocolExtension">Type of the requested protocol extension.</typeparam>
  public interface IProtocolExtensionFactory<TProtocolExtension>
  {
    /// <summary>
    /// Determines whether a specific protocol extension is supported.
    /// </summary>
    /// <param name="wapLinkPlusMaster">The <see cref="IWapLinkPlusMaster"/> in which the extension is rooted.</param>
    /// <returns><c>True</c> if the given <typeparamref name="TProtocolExtension"/> protocol extension is supported; otherwise, <c>false</c>.</returns>
    bool IsProtocolExtensionSupported(IWapLinkPlusMaster wapLinkPlusMaster);

    /// <summary>
    /// Creates a <typeparamref name="TProtocolExtension"/> implementation.
    /// </summary>
    /// <param name="wapLinkPlusMaster">The <see cref="IWapLinkPlusMaster"/> in which the extension is rooted.</param>
    /// <returns>The created <typeparamref name="TProtocolExtension"/> implementation.</returns>
    Task<TProtocolExtension> GetProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster);
  }
}
