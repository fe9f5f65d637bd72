namespace Norlebex.MobileApps.WapLinkPlus
{
    public static class WapLinkPlusMasterFactory
    {
        /// <summary>
        /// Creates the master side of a WapLinkPlus connection over <paramref name="stream"/>; call ConnectAsync next.
        /// </summary>
        public static IWapLinkPlusMaster Create(System.IO.Stream stream)
        {
            return new WapLinkPlusMaster(stream, new MasterProtocolFactory());
        }
    }
}
