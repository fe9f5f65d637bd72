using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols
{
    /// <summary>
    /// Specifies what a class has to implement to act as a protocol extension.
    /// </summary>
    public interface IProtocolExtensionFactory<TProtocolExtension>
    {
        /// <summary>
        /// Determines if the specific protocol extension is supported by the <paramref name="wapLinkPlusMaster"/>.
        /// </summary>
        /// <returns><c>true</c> if the protocol extension is supported; otherwise, <c>false</c>.</returns>
        bool IsProtocolExtensionSupported(IWapLinkPlusMaster wapLinkPlusMaster);

        /// <summary>
        /// Gets the specific protocol extension.
        /// </summary>
        /// <param name="wapLinkPlusMaster">The master to use for the extension.</param>
        /// <returns>Returns a <see cref="Task"/> that contains the protocol extension on success.</returns>
        Task<TProtocolExtension> GetProtocolExtensionAsync(IWapLinkPlusMaster wapLinkPlusMaster);
    }
}
