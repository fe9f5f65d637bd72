using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.CommunicationProvider
{
  /// <inheritdoc cref="ICommunicationProviderManager"/>
  /// <inheritdoc cref="IActiveCommunicationProvider"/>
  public sealed class CommunicationProviderManager : IActiveCommunicationProvider, ICommunicationProviderManager
  {
    /// <summary>
    /// All communication providers in the app.
    /// </summary> 
    private readonly IEnumerable<ICommunicationProviderInternal> _communicationProviders;

    /// <summary>
    /// Internal state for active communication provider.
    /// </summary>
    private ICommunicationProviderInternal _activeCommunicationProvider;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="communicationProviders">Each communication provider in the app.</param>
    /// <exception cref="ArgumentNullException">Thrown if communicationProviders collection is null.</exception>
    /// <exception cref="ArgumentException">Thrown if communicationProviders contain a null instance.</exception>
    public CommunicationProviderManager(IEnumerable<ICommunicationProviderInternal> communicationProviders)
    {
      // The sequence is stored as given and enumerated again on every lookup, so it should be a
      // materialized collection; a lazy query would be re-run each time.
      _communicationProviders = communicationProviders.ArgumentNotNull("communicationProviders");

      // Validation runs before any provider is touched, so a null entry fails construction instead
      // of causing a NullReferenceException while reading a descriptor.
      EnsureProvidersAreValid();
      // Must follow validation: it reads each descriptor and casts providers, which assumes no
      // null entries.
      InitializeState();
    }

    /// <summary>
    /// Initializes mutable state.
    /// Must be called after initializing non-mutable state.
    /// </summary>
    /// <remarks>Notifies CommunicationProvider start by starting default CommunicationProvider.</remarks> 
    private void InitializeState()
    {
      // If several providers are marked default, the first one in sequence order wins.
      var defaultCommunicationProvider = _communicationProviders.FirstOrDefault(
        p => p.Descriptor.IsDefault);

      // With no default the first provider is used after a warning; an empty sequence makes First
      // throw InvalidOperationException, so at least one provider is required.
      if (defaultCommunicationProvider == null)
      {
        LogService.Log(this, LogSeverity.Warning, "Expecting at least one default communication provider.");

        defaultCommunicationProvider = _communicationProviders.First();
      }

      // The active provider is set before Start, so a Start handler reading ActiveProvider already
      // sees it.
      _activeCommunicationProvider = defaultCommunicationProvider;

      // Start default communication provider.
      ((ICommunicationProviderService)_activeCommunicationProvider).Start();
    }

    #region ActiveCommunicationProvider

    /// <inheritdoc />
    ICommunicationProvider IActiveCommunicationProvider.ActiveProvider
    {
      // Never null after construction, because construction either picks a provider or throws.
      get { return _activeCommunicationProvider; }
    }

    #endregion ActiveCommunicationProvider

    #region ICommunicationProviderManager

    /// <inheritdoc />
    public event EventHandler ActiveProviderChanged;

    /// <inheritdoc />
    ICommunicationProviderDescriptor ICommunicationProviderManager.ActiveProvider
    {
      // Returns the descriptor, not the provider, so manager callers cannot start or stop it
      // directly.
      get { return _activeCommunicationProvider.Descriptor; }
    }

    /// <inheritdoc />
    /// <remarks>Each time is called the collection will contain an updated provider descriptor list.</remarks> 
    public IEnumerable<ICommunicationProviderDescriptor> AvailableProviders
    {
      get
      {
        // Lazy projection: each enumeration reads the current descriptors again.
        return _communicationProviders.Select(p => p.Descriptor);
      }
    }

    /// <inheritdoc />
    /// <remarks>Notifies CommunicationProvider stop and start when a new provider is set.</remarks> 
    public void SetActiveProvider(CommunicationProviderType providerType)
    {
      // Providers are matched by type; if two share a type, only the first can ever become active.
      var communicationProvider = _communicationProviders.FirstOrDefault(
        p => p.Descriptor.ProviderType == providerType);

      // An unknown type is ignored silently, with no exception and no event.
      if (communicationProvider == null)
      {
        return;
      }

      // Selecting the current provider again is a no-op, so it is not stopped and restarted.
      if (_activeCommunicationProvider == communicationProvider)
      {
        return;
      }

      // Stop the old communication provider.
      ((ICommunicationProviderService)_activeCommunicationProvider).Stop();

      // Order: the old provider is stopped first, then the field is switched, then listeners are
      // told, and only then is the new one started, so handlers see the new provider before it is
      // connected.
      _activeCommunicationProvider = communicationProvider;
      ActiveProviderChanged.Notify(this, EventArgs.Empty);

      // Start the new communication provider.
      ((ICommunicationProviderService)communicationProvider).Start();
    }

    #endregion ICommunicationProviderManager

    /// <summary>
    /// Ensures that all communication providers are valid.
    /// </summary>
    /// <exception cref="ArgumentException">Thrown if has null or invalid provider.</exception>
    private void EnsureProvidersAreValid()
    {
      // No null instances.
      if (_communicationProviders.Any(p => p == null))
      {
        // Thrown as ArgumentException, not ArgumentNullException, because the collection itself is
        // not null.
        throw new ArgumentException("Provided communication providers must be non-null.");
      }
    }
  }
}
