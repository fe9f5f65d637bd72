using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Model.Fitting;

using IFittingProvider = Norlebex.MobileApps.Model.Fitting.IFittingProvider;

namespace Norlebex.MobileApps.SubsystemIntegrator.Model.Fitting
{
  /// <summary>
  /// An implementation of <see cref="IFittingProvider"/>.
  /// </summary>
  public sealed class FittingProvider : IFittingProvider
  {
    #region Fields

    /// <summary>
    /// This field is reassigned whenever the active provider changes. Every property reads it at
    /// call time, so the values always come from the provider that is current at that moment.
    /// </summary>
    private CommunicationProvider.Fitting.IFittingProvider _fittingProvider;
    private readonly IActiveCommunicationProvider _activeCommunicationProvider;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FittingProvider"/> class.
    /// </summary>
    /// <param name="activeCommunicationProvider">The active communication provider.</param>
    public FittingProvider(IActiveCommunicationProvider activeCommunicationProvider)
    {
      // Guard returns its argument, which allows checking and assigning in one step. A null
      // argument throws before anything is subscribed.
      _activeCommunicationProvider = Guard.ArgumentNotNull(activeCommunicationProvider, "activeCommunicationProvider");
      _activeCommunicationProvider.ActiveProviderChanged += OnActiveProviderChanged;

      // Resolving must happen before RegisterEvents, because RegisterEvents subscribes on
      // _fittingProvider. The active provider and its FittingProvider are assumed to be non-null
      // here.
      UpdateForCurrentSubject();
      RegisterEvents();
    }

    #endregion

    #region IFittingProvider

    /// <summary>
    /// Gets the fitting software name.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="DataMissingException">Value has not been stored yet (no fitting available)</exception>
    public string FittingSoftwareName { get { return _fittingProvider.FittingSoftwareName; } }

    /// <summary>
    /// Gets the fitting software version.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="DataMissingException">Value has not been stored yet (no fitting available)</exception>
    public Version FittingSoftwareVersion { get { return _fittingProvider.FittingSoftwareVersion; } }

    /// <summary>
    /// Date and time of the last fitting
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="DataMissingException">Value has not been stored yet (no fitting available)</exception>
    public DateTime Timestamp { get { return _fittingProvider.Timestamp; } }

    /// <summary>
    /// Sides where both hearing instruments are fitted.
    /// </summary>
    public Sides FittingSides { get { return _fittingProvider.FittingSides; } }

    /// <summary>
    /// The version of the RC app Fitting blob.
    /// </summary>
    /// <value>
    /// The RC application blob version.
    /// </value>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="DataMissingException">Value has not been stored yet (no fitting available)</exception>
    public Version RcAppBlobVersion { get { return _fittingProvider.RcAppBlobVersion; } }

    /// <summary>
    /// The parameters of the HI fittings (Left/Right). Individual configurations may be different.
    /// </summary>
    /// <value>
    /// The HI fitting configurations.
    /// </value>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="DataMissingException">Value has not been stored yet (no fitting available)</exception>
    public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations { get { return _fittingProvider.HiFittingConfigurations; } }

    /// <summary>
    /// Gets the overall fitting configuration.
    /// </summary>
    /// <value>The fitting configuration.</value>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="DataMissingException">Value has not been stored yet (no fitting available)</exception>
    public IFittingConfiguration FittingConfiguration { get { return _fittingProvider.FittingConfiguration; } }

    /// <summary>
    /// Returns true if fitting data is available.
    /// </summary>
    public bool HasFittingData { get { return _fittingProvider.HasFittingData; } }

    /// <summary>
    /// Raised when fitting is updated.
    /// </summary>
    public event EventHandler<EventArgs<bool>> FittingUpdated;

    #endregion

    #region Methods

    /// <summary>
    /// Events from the underlying provider are re-raised with this adapter as the sender, so
    /// subscribers never hold on to the provider that gets swapped out.
    /// </summary>
    private void OnFittingUpdated(object sender, EventArgs<bool> e)
    {
      FittingUpdated.Notify(this, e);
    }

    /// <summary>
    /// The order matters. Unsubscribing from the old provider before the field is replaced avoids
    /// stale or duplicate handlers. The synthetic FittingUpdated event then tells listeners that
    /// every property may have changed, carrying the new provider's HasFittingData.
    /// </summary>
    private void OnActiveProviderChanged(object sender, EventArgs e)
    {
      UnregisterEvents();
      UpdateForCurrentSubject();
      RegisterEvents();
      FittingUpdated.Notify(this, new EventArgs<bool>(HasFittingData));
    }

    /// <summary>
    /// This only repoints the field. Subscribing is left to RegisterEvents, and every caller must
    /// pair the two calls.
    /// </summary>
    private void UpdateForCurrentSubject()
    {
      _fittingProvider = _activeCommunicationProvider.ActiveProvider.FittingProvider;
    }

    /// <summary>
    /// This must run exactly once for each assignment of _fittingProvider. Calling it twice would
    /// raise every update twice.
    /// </summary>
    private void RegisterEvents()
    {
      _fittingProvider.FittingUpdated += OnFittingUpdated;
    }

    /// <summary>
    /// This has to run while _fittingProvider still refers to the old provider. Calling it after
    /// UpdateForCurrentSubject would remove nothing and leak the subscription.
    /// </summary>
    private void UnregisterEvents()
    {
      _fittingProvider.FittingUpdated -= OnFittingUpdated;
    }

    #endregion
  }
}
