using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="IRelayProvider"/>
  public sealed class RelayProvider : IRelayProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="streamerRelayProvider"><see cref="IStreamerRelayProvider"/></param>
    /// <param name="toggleProgramRelayProvider"><see cref="IToggleProgramRelayProvider"/></param>
    /// <param name="streamRelayProvider"><see cref="IStreamRelayProvider"/></param>
    /// <param name="hiFeatureRelayProvider"><see cref="IHiFeatureRelayProvider"/></param>
    /// <param name="crosRelayProvider"><see cref="ICrosRelayProvider"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public RelayProvider(
      IStreamerRelayProvider streamerRelayProvider,
      IToggleProgramRelayProvider toggleProgramRelayProvider,
      IStreamRelayProvider streamRelayProvider,
      IHiFeatureRelayProvider hiFeatureRelayProvider,
      ICrosRelayProvider crosRelayProvider)
    {
      // The name passed for the null check starts with an upper-case letter, unlike the parameter,
      // so the exception shows that spelling.
      _streamerRelayProvider = streamerRelayProvider.ArgumentNotNull("StreamerRelayProvider");
      _toggleProgramRelayProvider = toggleProgramRelayProvider.ArgumentNotNull("toggleProgramRelayProvider");
      _streamRelayProvider = streamRelayProvider.ArgumentNotNull("streamRelayProvider");
      _hiFeatureRelayProvider = hiFeatureRelayProvider.ArgumentNotNull("hiFeatureRelayProvider");
      // All five sub-providers are required; construction fails on the first null one.
      _crosRelayProvider = crosRelayProvider.ArgumentNotNull("crosRelayProvider");
    }

    #region StreamerRelayProvider

    /// <summary>
    /// The internal backing field for the streamer relay provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamerRelayProvider _streamerRelayProvider;

    /// <inheritdoc />
    public IStreamerRelayProvider StreamerRelayProvider
    {
      // Always returns the streamer relay provider given to the constructor, which is never null.
      get { return _streamerRelayProvider; }
    }

    #endregion StreamerRelayProvider

    #region ToggleProgramRelayProvider

    /// <summary>
    /// The internal backing field for the toggle program relay provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IToggleProgramRelayProvider _toggleProgramRelayProvider;

    /// <inheritdoc />
    public IToggleProgramRelayProvider ToggleProgramRelayProvider
    {
      // Always returns the program toggle relay provider given to the constructor, which is never
      // null.
      get { return _toggleProgramRelayProvider; }
    }

    #endregion ToggleProgramRelayProvider

    #region StreamRelayProvider

    /// <summary>
    /// The internal backing field for the stream relay provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamRelayProvider _streamRelayProvider;

    /// <inheritdoc />
    public IStreamRelayProvider StreamRelayProvider
    {
      // Always returns the stream relay provider given to the constructor, which is never null.
      get { return _streamRelayProvider; }
    }

    #endregion StreamRelayProvider

    #region HiFeatureRelayProvider

    /// <summary>
    /// The internal backing field for the Hi feature relay provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IHiFeatureRelayProvider _hiFeatureRelayProvider;

    /// <inheritdoc />
    public IHiFeatureRelayProvider HiFeatureRelayProvider
    {
      // Always returns the hi-feature relay provider given to the constructor, which is never
      // null.
      get { return _hiFeatureRelayProvider; }
    }

    #endregion HiFeatureRelayProvider

    #region CrosRelayProvider

    /// <summary>
    /// The internal backing field for the cros relay provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly ICrosRelayProvider _crosRelayProvider;

    /// <inheritdoc />
    public ICrosRelayProvider CrosRelayProvider
    {
      // Always returns the cros relay provider given to the constructor, which is never null.
      get { return _crosRelayProvider; }
    }

    #endregion CrosRelayProvider
  }
}
