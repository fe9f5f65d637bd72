using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.Model.Fitting
{
    /// <summary>
    /// This class describes the current fitting
    /// </summary>
    public sealed class FittingDataManager : IFittingDataManager
    {
        private readonly IFittingProvider _fittingProvider;

        /// <summary>
        /// These three caches are built on first read and cleared on every fitting update.
        /// </summary>
        private IFittingDescription _fittingDescription;
        private ISideCollection<IHiFittingDescription> _hiFittingDescriptions;
        private ISideCollection<IEnumerable<IHiFeature>> _globalFeatures;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fittingProvider">Gets the fitting provider <see cref="IFittingProvider"/>.</param>
        public FittingDataManager(IFittingProvider fittingProvider)
        {
            this._fittingProvider = Guard.ArgumentNotNull(fittingProvider, "fittingProvider");
            this._fittingProvider.FittingUpdated += OnFittingUpdated;
        }

        /// <summary>
        /// A Flag indicating that valid fitting data is available. 
        /// </summary>
        public bool HasFittingData { get { return this._fittingProvider.HasFittingData; } }

        /// <summary>
        /// Provides the current fitting description.
        /// </summary>
        public IFittingDescription FittingDescription
        {
            // Built lazily from the provider and cached until the next FittingUpdated.
            get { return _fittingDescription ?? (_fittingDescription = CreateFittingDescription()); }
        }

        /// <summary>
        /// Provides the current hearing instrument fitting descriptions for all support a hi assignment types.
        /// </summary>
        public ISideCollection<IHiFittingDescription> HiFittingDescriptions
        {
            // Cached like FittingDescription; sides that are not fitted hold
            // HiFittingDescription.NullInstance.
            get { return _hiFittingDescriptions ?? (_hiFittingDescriptions = CreateHiFittingDescriptions()); }
        }

        /// <summary>
        /// Provides the global hearing instrument features per side.
        /// </summary>
        public ISideCollection<IEnumerable<IHiFeature>> GlobalFeatures
        {
            // Reads FittingDescription, so it also fills that cache.
            get { return _globalFeatures ?? (_globalFeatures = GetGlobalFeatures()); }
        }

        /// <summary>
        /// The <see cref="FittingDataManager"/> cannot ensure that the handler is called from the main (ui) thread or any other special thread.
        /// Alternatively <see cref="MainThreadEventHandlerHelper{T}"/> for transition from other thread to main thread.
        /// </summary>
        public event EventHandler<EventArgs<bool>> FittingDataChanged;

        /// <summary>
        /// Provides the current fitting description.
        /// </summary>
        /// <returns><see cref="IFittingDescription"/></returns>
        private IFittingDescription CreateFittingDescription()
        {
            return new FittingDescription(
                _fittingProvider.FittingSoftwareName,
                _fittingProvider.FittingSoftwareVersion,
                _fittingProvider.Timestamp,
                GetFittingSides(),
                _fittingProvider.FittingConfiguration.HiAssignmentType
                );
        }

        /// <summary>
        /// Returns the fitting sides for the fitting description
        /// </summary>
        private Sides GetFittingSides()
        {
            // For these two single-instrument assignments the master side alone counts as fitted,
            // whatever FittingSides reports.
            if (_fittingProvider.FittingConfiguration.HiAssignmentType == HiAssignmentType.OneHiLeftPoweroptionalRight ||
                _fittingProvider.FittingConfiguration.HiAssignmentType == HiAssignmentType.OneHiRightPoweroptionalLeft)
            {
                return GetMasterSideAsSides();
            }
            return _fittingProvider.FittingSides;
        }

        /// <summary>
        /// Provides the current hearing instrument fitting descriptions for all fitting sides.
        /// </summary>
        /// <returns><see cref="IHiFittingDescription"/></returns>
        private ISideCollection<IHiFittingDescription> CreateHiFittingDescriptions()
        {

            // Both sides start as null descriptions, so unfitted sides never return null.
            var sideCollection = new SideCollection<IHiFittingDescription>(HiFittingDescription.NullInstance, HiFittingDescription.NullInstance);
            var fittingSides = GetFittingSides();
            
            // Only fitted sides get a real description from the provider's per-side configuration.
            foreach (var side in fittingSides.ToSide())
            {
                sideCollection[side] = CreateHiFittingDescription(side);
            }
           
            return sideCollection;
        }

        /// <summary>
        /// Provides the current hearing instrument fitting description for a specified side.
        /// </summary>
        /// <param name="side">The required <see cref="Side"/>.</param>
        /// <returns><see cref="IHiFittingDescription"/></returns>
        private IHiFittingDescription CreateHiFittingDescription(Side side)
        {
            return new HiFittingDescription(
                side,
                _fittingProvider.HiFittingConfigurations[side].HiType,
                _fittingProvider.HiFittingConfigurations[side].HiVersion,
                _fittingProvider.HiFittingConfigurations[side].PrivateLabel,
                _fittingProvider.HiFittingConfigurations[side].TogglePrograms,
                _fittingProvider.HiFittingConfigurations[side].StreamingPrograms,
                _fittingProvider.HiFittingConfigurations[side].GlobalFeatures);
        }

        /// <summary>
        /// Returns the master side as Sides. 
        /// </summary>
        private Sides GetMasterSideAsSides()
        {
            // Without a master side no side counts as fitted, and every per-side result becomes
            // empty or null.
            if (!_fittingProvider.FittingConfiguration.MasterSide.HasValue)
            {
                return Sides.None;
            }

            return _fittingProvider.FittingConfiguration.MasterSide.Value.ToSides();
        }

        /// <summary>
        /// Provides the global hearing instrument features for the left and right side.
        /// </summary>
        public SideCollection<IEnumerable<IHiFeature>> GetGlobalFeatures()
        {
            var globalFeaturesSide = new SideCollection<IEnumerable<IHiFeature>>();
            foreach (var side in Sides.LeftRight.ToSide())
            {
                // A side outside the fitted sides gets an empty sequence rather than null, so
                // callers can enumerate every side.
                if (!this.FittingDescription.FittingSides.Contains(side.ToSides()))
                {
                    globalFeaturesSide[side] = Enumerable.Empty<IHiFeature>();
                }
                else
                {
                    globalFeaturesSide[side] = _fittingProvider.HiFittingConfigurations[side].GlobalFeatures;
                }
            }
            return globalFeaturesSide;
        }

        private void ResetFittingData()
        {
            // All caches are cleared together so none keeps data from an older fitting.
            _fittingDescription = null;
            _hiFittingDescriptions = null;
            _globalFeatures = null;
        }

        /// <summary>
        /// Fitting updated method.
        /// </summary>
        /// <param name="sender">The object which invoked the <see cref="IFittingProvider.FittingUpdated"/> event</param>
        /// <param name="e"><see cref="EventArgs{T}"/></param>
        private void OnFittingUpdated(object sender, EventArgs<bool> e)
        {
            // Caches are cleared before the event, so handlers reading the properties rebuild from
            // the new fitting.
            ResetFittingData();

            // The event runs on the provider's thread, with the current HasFittingData as its
            // argument.
            FittingDataChanged.Notify(this, new EventArgs<bool>(HasFittingData));
        }
    }
}
