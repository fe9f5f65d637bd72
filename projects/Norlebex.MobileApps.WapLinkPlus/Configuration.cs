namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Holds process-wide constants; the value cannot be changed at run time.
  /// </summary>
  public static class Configuration
  {
    /// <summary>
    /// The default timeout in millisecond to wait for a reply from the remote endpoint.
    /// </summary>
    private const int _wapLinkPlusTimeoutMilliseconds = 10000;


    /// <summary>
    /// Gets the default timeout in millisecond to wait for a reply from the remote endpoint.
    /// </summary>
    public static int WapLinkPlusTimeoutMilliseconds
    {
      // Returns 10000, i.e. ten seconds.
      get { return _wapLinkPlusTimeoutMilliseconds; }
    }
  }
}
