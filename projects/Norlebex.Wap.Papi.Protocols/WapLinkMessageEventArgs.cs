namespace Norlebex.Wap.Papi
{
  using System;

  using Norlebex.Wap.Papi.LinkLayer;

  /// <summary>
  /// Event arguments.
  /// </summary>
  public class WapLinkMessageEventArgs : EventArgs
  {
    #region Members

    /// <summary>
    /// Remote wap application version.
    /// </summary>
    private readonly byte _appVersion;

    /// <summary>
    /// WapLink protocol payload
    /// </summary>
    private readonly IStreamReader _payload;
    #endregion

    #region Properties

    /// <summary>
    /// Remote application version.
    /// </summary>
    public byte AppVersion
    {
      get
      {
        return _appVersion;
      }
    }

    /// <summary>
    /// WapLink protocol payload
    /// </summary>
    public IStreamReader Payload
    {
      get
      {
        // The reader itself is handed out, not a copy, so whatever one consumer reads advances the
        // position every other consumer sees.
        return _payload;
      }
    }
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Norlebex.Wap.Papi.WapLinkMessageEventArgs"/> class.
    /// </summary>
    /// <param name="appVersion">Application version.</param>
    /// <param name="payload">The WapLink protocol payload.</param>
    public WapLinkMessageEventArgs(byte appVersion, IStreamReader payload)
    {
      // Any byte value is accepted as the version, with no range check.
      this._appVersion = appVersion;
      // The payload must be non-null. The appVersion is stored first, but a null payload still
      // fails the whole construction.
      _payload = Guard.ArgumentNotNull(payload, "payload");
    }
  }
}
