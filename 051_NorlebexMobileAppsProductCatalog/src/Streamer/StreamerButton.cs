namespace Norlebex.MobileApps.ProductCatalog.Streamer
{
    /// <summary>
    /// Buttons a streamer may expose; an entry lists only those it supports.
    /// </summary>
    public enum StreamerButton
    {
        Main,
        Connect
    }
}
