using System;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="ICommunicationProviderInternal"/>
  public sealed class CommunicationProvider : ICommunicationProviderInternal, ICommunicationProviderService, ICommunicationProvider
  {
    /// <summary>
    /// Provider descriptor.
    /// </summary>
    private readonly ICommunicationProviderDescriptor _descriptor;

    /// <summary>
    /// Internal service that will be notified when communication provider is started/stopped.
    /// </summary>
    private readonly ICommunicationProviderService _service;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="descriptor"><see cref="ICommunicationProviderDescriptor"/></param>
    /// <param name="communicationProviderService"><see cref="ICommunicationProviderService"/></param>
    /// <param name="connectivityProvider"><see cref="IConnectivityProvider"/></param>
    /// <param name="fittingProvider"><see cref="IFittingProvider"/></param>
    /// <param name="relayProvider"><see cref="IRelayProvider"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public CommunicationProvider(
      ICommunicationProviderDescriptor descriptor,
      ICommunicationProviderService communicationProviderService,
      IConnectivityProvider connectivityProvider,
      IFittingProvider fittingProvider,
      IRelayProvider relayProvider)
    {
      // All five dependencies are required; any null aborts construction with
      // ArgumentNullException.
      _descriptor = descriptor.ArgumentNotNull("descriptor");
      // The service does the real start and stop work; this class only forwards to it and raises
      // events.
      _service = communicationProviderService.ArgumentNotNull("communicationProviderService");
      _connectivityProvider = connectivityProvider.ArgumentNotNull("connectivityProvider");
      _fittingProvider = fittingProvider.ArgumentNotNull("fittingProvider");
      // The relay provider bundles the control relays this provider exposes to callers.
      _relayProvider = relayProvider.ArgumentNotNull("relayProvider");
    }

    #region Descriptor

    /// <inheritdoc />
    public ICommunicationProviderDescriptor Descriptor
    {
      get { return _descriptor; }
    }

    #endregion Descriptor

    #region ConnectivityProvider

    /// <summary>
    /// The internal backing field for the connectivity provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IConnectivityProvider _connectivityProvider;

    /// <inheritdoc />
    public IConnectivityProvider ConnectivityProvider
    {
      get { return _connectivityProvider; }
    }

    #endregion ConnectivityProvider

    #region FittingProvider

    /// <summary>
    /// The internal backing field for the fitting provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IFittingProvider _fittingProvider;

    /// <inheritdoc />
    public IFittingProvider FittingProvider
    {
      get { return _fittingProvider; }
    }

    #endregion FittingProvider

    #region RelayProvider

    /// <summary>
    /// The internal backing field for the relay provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IRelayProvider _relayProvider;

    /// <inheritdoc />
    public IRelayProvider RelayProvider
    {
      get { return _relayProvider; }
    }

    #endregion RelayProvider

    #region ICommunicationProviderService

    /// <inheritdoc />
    /// <remarks>Must be invoked by communication provider.</remarks> 
    public void Start()
    {
      // The event is raised after the service has finished starting, so handlers reading IsActive
      // see the new state.
      _service.Start();
      // Raised on every Start call, even when the service was already active.
      IsActiveChanged.Notify(this, EventArgs.Empty);
    }

    /// <inheritdoc />
    /// <remarks>Must be invoked by communication provider.</remarks> 
    public void Stop()
    {
      // If Stop throws, no change event is raised.
      _service.Stop();
      // Raised on every Stop call, even when the service was already inactive.
      IsActiveChanged.Notify(this, EventArgs.Empty);
    }

    /// <inheritdoc />
    /// <remarks>Might change at any time.</remarks> 
    public bool IsActive
    {
      // Read directly from the service on each access, so it can change between reads.
      get { return _service.IsActive; }
    }

    /// <inheritdoc />
    public event EventHandler IsActiveChanged;

    #endregion ICommunicationProviderService
  }
}
