/*
 * Wraps an internal accessory version provider so callers get an AccessoryVersionInfo for a
 * connection's WapLinkPlusMaster. Each request is forwarded to the wrapped provider. A
 * WapLinkPlusException is logged as fatal and becomes AccessoryVersionInfo.UnknownVersionInfo
 * instead of being thrown.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryVersion
{
    /// <summary>
    /// Provides version information from accessories
    /// </summary>
    public sealed class VersionProvider : IVersionProvider
    {
        
#pragma warning disable 1591
        #region private members

        /// <summary>
        /// Set once in the constructor; every version request is delegated to it.
        /// </summary>
        private readonly Connectivity.Internal.Providers.IAccessoryVersionProvider _accessoryVersionProvider;

        #endregion

        #region construction

        /// <summary>
        /// Creates a new accessory version provider instance
        /// </summary>
        public VersionProvider(Connectivity.Internal.Providers.IAccessoryVersionProvider accessoryVersionProvider)
        {
            _accessoryVersionProvider = accessoryVersionProvider.ArgumentNotNull("accessoryVersionProvider");
        }

        #endregion

        #region interface members

        /// <inheritdoc />
        public async Task<AccessoryVersionInfo> GetApiVersionAsync(Connectivity.Internal.WapLink.IWapConnection connection)
        {
            connection.ArgumentNotNull("connection");

            AccessoryVersionInfo result;
            try
            {
                // Only the connection's WapLinkPlusMaster is passed on, not the connection itself.
                result =
                    await _accessoryVersionProvider.GetApiVersionAsync(connection.WapLinkPlusMaster);
            }
            catch (WapLinkPlusException exception)
            {
                LogService.Log(this, LogSeverity.Fatal, "Failed to retrieve accessory version", exception);
                // Callers receive the unknown-version value instead of an exception; any exception
                // type other than WapLinkPlusException still propagates.
                result = AccessoryVersionInfo.UnknownVersionInfo;
            }

            return result;
        }

        #endregion
    }
}
