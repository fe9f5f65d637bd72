using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.WebServices.Fitting;

using IFittingProvider = Norlebex.MobileApps.WebServices.Fitting.IFittingProvider;

namespace Norlebex.MobileApps.SubsystemIntegrator.WebServices.Fitting
{
  /// <summary>
  /// An implementation of <see cref="IFittingProvider"/>.
  /// </summary>
  public sealed class FittingProvider : IFittingProvider
  {
    #region Fields

    /// <summary>
    /// This field follows the active provider. The per-side collections below are snapshots filled
    /// in by UpdateValues.
    /// </summary>
    private CommunicationProvider.Fitting.IFittingProvider _fittingProvider;
    private readonly IActiveCommunicationProvider _activeCommunicationProvider;
    /// <summary>
    /// These collections are created once and updated in place, so references handed out by HiTypes
    /// and PrivateLabels stay current across updates and provider switches.
    /// </summary>
    private readonly ISideCollection<string> _hiTypes = new SideCollection<string>();
    private readonly ISideCollection<PrivateLabel> _privateLabels = new SideCollection<PrivateLabel>();

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FittingProvider"/> class.
    /// </summary>
    /// <param name="activeCommunicationProvider">The active communication provider.</param>
    public FittingProvider(IActiveCommunicationProvider activeCommunicationProvider)
    {
      _activeCommunicationProvider = Guard.ArgumentNotNull(activeCommunicationProvider, "activeCommunicationProvider");
      _activeCommunicationProvider.ActiveProviderChanged += OnActiveProviderChanged;

      // Resolving also fills in the snapshots, so HiTypes and PrivateLabels are populated before
      // the first event if data already exists.
      UpdateForCurrentSubject();
      RegisterEvents();
    }

    #endregion

    #region IFittingProvider

    /// <summary>
    /// Sides where both hearing instruments are fitted.
    /// </summary>
    public Sides FittingSides
    {
      get { return _fittingProvider.FittingSides; }
    }

    /// <summary>
    /// Returns true if fitting data is available.
    /// </summary>
    public bool HasFittingData
    {
      get { return _fittingProvider.HasFittingData; }
    }

    /// <summary>
    /// Gets the hearing instruments' hi-types.
    /// </summary>
    /// <exception cref="DataMissingException">Values have not been stored in the backend (no fitting available)</exception>
    /// <exception cref="InvalidOperationException">Subject is not connected to the subsystem</exception>
    public ISideCollection<string> HiTypes
    {
      // This returns the cached collection without querying the provider, so it never throws. A
      // side that has never been fitted keeps the collection's default value.
      get { return _hiTypes; }
    }

    /// <summary>
    /// Gets the hearing instruments' private labels.
    /// </summary>
    /// <exception cref="DataMissingException">Values have not been stored in the communication provider (no fitting available)</exception>
    /// <exception cref="InvalidOperationException">Subject is not connected to the subsystem</exception>
    public ISideCollection<PrivateLabel> PrivateLabels
    {
      get { return _privateLabels; }
    }

    /// <summary>
    /// Raised when fitting is updated.
    /// </summary>
    public event EventHandler<EventArgs<bool>> FittingUpdated;

    #endregion

    #region Methods

    /// <summary>
    /// The cache is refreshed before subscribers are notified, so a handler that reads HiTypes sees
    /// the new values.
    /// </summary>
    private void OnFittingUpdated(object sender, EventArgs<bool> e)
    {
      UpdateValues();
      FittingUpdated.Notify(this, e);
    }

    /// <summary>
    /// This step runs in the same order as in the model provider: unsubscribe from the old
    /// provider, swap and refresh the cache, then resubscribe and notify.
    /// </summary>
    private void OnActiveProviderChanged(object sender, EventArgs e)
    {
      UnregisterEvents();
      UpdateForCurrentSubject();
      RegisterEvents();
      FittingUpdated.Notify(this, new EventArgs<bool>(HasFittingData));
    }

    private void UpdateForCurrentSubject()
    {
      _fittingProvider = _activeCommunicationProvider.ActiveProvider.FittingProvider;
      _hiTypes.ItemLeft = null;
      _hiTypes.ItemRight = null;
      _privateLabels.ItemLeft = default(PrivateLabel);
      _privateLabels.ItemRight = default(PrivateLabel);
      UpdateValues();
    }

    private void RegisterEvents()
    {
      _fittingProvider.FittingUpdated += OnFittingUpdated;
    }

    private void UnregisterEvents()
    {
      _fittingProvider.FittingUpdated -= OnFittingUpdated;
    }

    /// <summary>
    /// When there is no fitting data, the previous values are kept rather than cleared. The cache is
    /// reset when the active provider changes, so the old provider's HI types and labels do not stay visible.
    /// </summary>
    private void UpdateValues()
    {
      if (!_fittingProvider.HasFittingData)
      {
        return;
      }

      // Each side is written only when it is fitted. For example, if the fitting changes from both
      // sides to right only, the earlier left values remain.
      if (_fittingProvider.FittingSides.Contains(Sides.Left))
      {
        _hiTypes.ItemLeft = _fittingProvider.HiFittingConfigurations.ItemLeft.HiType;
        _privateLabels.ItemLeft = _fittingProvider.HiFittingConfigurations.ItemLeft.PrivateLabel;
      }
      if (_fittingProvider.FittingSides.Contains(Sides.Right))
      {
        _hiTypes.ItemRight = _fittingProvider.HiFittingConfigurations.ItemRight.HiType;
        _privateLabels.ItemRight = _fittingProvider.HiFittingConfigurations.ItemRight.PrivateLabel;
      }
    }

    #endregion
  }
}
