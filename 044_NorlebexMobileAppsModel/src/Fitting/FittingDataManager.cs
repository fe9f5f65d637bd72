namespace Norlebex.MobileApps.Model.Fitting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Audiological.Shared.Common;
    using Norlebex.MobileApps.Core.Common.Events;

    /// <summary>
    /// Manager to provide access to the transmitted fitting data from the FittingServer.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public sealed class FittingDataManager : IFittingDataManager
    {
        private readonly IFittingProvider _fittingProvider;

        private IFittingDescription _fittingDescription;
        private ISideCollection<IHiFittingDescription> _hiFittingDescriptions;
        private ISideCollection<IEnumerable<IHiFeature>> _globalFeatures;

        /// <summary>
        /// Initializes a new instance of the <see cref="FittingDataManager" /> class.
        /// </summary>
        /// <param name="fittingProvider">The fitting provider.</param>
        public FittingDataManager(IFittingProvider fittingProvider)
        {
            this._fittingProvider = Guard.ArgumentNotNull(fittingProvider, "fittingProvider");
            // Subscribes for the lifetime of the provider; cached descriptions are cleared on each
            // FittingUpdated.
            this._fittingProvider.FittingUpdated += this.OnFittingUpdated;
        }

        /// <summary>
        /// Determines whether fitting data is available or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if fitting data is available; otherwise, <c>false</c>.
        /// </value>
        public bool HasFittingData
        {
            get
            {
                return this._fittingProvider.HasFittingData;
            }
        }

        /// <summary>
        /// Gets the fitting description.
        /// </summary>
        /// <value>
        /// The fitting decription.
        /// </value>
        public IFittingDescription FittingDescription
        {
            // Built lazily on first access and cached until the next fitting update.
            get
            {
                return this._fittingDescription ??
                       (this._fittingDescription = this.CreateFittingDescription());
            }
        }

        /// <summary>
        /// Gets a side collection of HI fitting descriptions.
        /// </summary>
        /// <value>
        /// The side collection of HI fitting descriptions.
        /// </value>
        public ISideCollection<IHiFittingDescription> HiFittingDescriptions
        {
            get
            {
                // Cached like FittingDescription; cleared by ResetFittingData.
                return this._hiFittingDescriptions ??
                       (this._hiFittingDescriptions = this.CreateHiFittingDescriptions());
            }
        }

        /// <summary>
        /// Gets a side collection of global features i.e. features which are not program specific.
        /// </summary>
        /// <value>
        /// The side collection of global features.
        /// </value>
        public ISideCollection<IEnumerable<IHiFeature>> GlobalFeatures
        {
            get
            {
                // Cached like the other descriptions; cleared by ResetFittingData.
                return this._globalFeatures ??
                       (this._globalFeatures = this.GetGlobalFeatures());
            }
        }

        /// <summary>
        /// Occurs when fitting data has been changed.
        /// </summary>
        public event EventHandler<EventArgs<bool>> FittingDataChanged;

        #region Private Helper

        private IFittingDescription CreateFittingDescription()
        {
            return new FittingDescription(
                this._fittingProvider.FittingSoftwareName,
                this._fittingProvider.FittingSoftwareVersion,
                this._fittingProvider.Timestamp,
                this.GetFittingSides(),
                this._fittingProvider.FittingConfiguration.HiAssignmentType);
        }

        /// <summary>
        /// For master/slave assignment types only the master side counts as fitted, even if the
        /// provider reports both sides.
        /// </summary>
        private Sides GetFittingSides()
        {
            if (this._fittingProvider.FittingConfiguration.HiAssignmentType == HiAssignmentType.BimodalMasterSlave
                || this._fittingProvider.FittingConfiguration.HiAssignmentType == HiAssignmentType.SingleMasterSlave)
            {
                // Yields Sides.None when no master side is configured, so no HI description gets
                // created.
                return this.GetMasterSideAsSides();
            }

            return this._fittingProvider.FittingSides;
        }

        private ISideCollection<IHiFittingDescription> CreateHiFittingDescriptions()
        {
            // Sides that are not fitted keep the null description rather than null.
            var hiFittingDescriptions =
                new SideCollection<IHiFittingDescription>(HiFittingDescription.NullInstance,
                                                          HiFittingDescription.NullInstance);
            var fittingSides = this.GetFittingSides();

            foreach (var side in fittingSides.ToSide())
            {
                hiFittingDescriptions[side] = this.CreateHiFittingDescription(side);
            }

            return hiFittingDescriptions;
        }

        private IHiFittingDescription CreateHiFittingDescription(Side side)
        {
            return new HiFittingDescription(
                side,
                this._fittingProvider.HiFittingConfigurations[side].HiType,
                this._fittingProvider.HiFittingConfigurations[side].HiVersion,
                this._fittingProvider.HiFittingConfigurations[side].PrivateLabel,
                this._fittingProvider.HiFittingConfigurations[side].TogglePrograms,
                this._fittingProvider.HiFittingConfigurations[side].StreamingPrograms,
                this._fittingProvider.HiFittingConfigurations[side].GlobalFeatures
            );
        }

        private Sides GetMasterSideAsSides()
        {
            if (!this._fittingProvider.FittingConfiguration.MasterSide.HasValue)
            {
                return Sides.None;
            }

            return this._fittingProvider.FittingConfiguration.MasterSide.Value.ToSides();
        }

        /// <summary>
        /// Gets a side collection of global features i.e. features which are not program specific.
        /// </summary>
        /// <value>
        /// The side collection of global features.
        /// </value>
        public SideCollection<IEnumerable<IHiFeature>> GetGlobalFeatures()
        {
            // Both sides are always filled; a side that is not fitted gets an empty sequence
            // instead of null.
            var globalFeatures = new SideCollection<IEnumerable<IHiFeature>>();

            foreach (var side in Sides.Both.ToSide())
            {
                // Reads FittingDescription, which may build and cache it as a side effect.
                if (!this.FittingDescription.FittingSides.Contains(side.ToSides()))
                {
                    globalFeatures[side] = Enumerable.Empty<IHiFeature>();
                }
                else
                {
                    globalFeatures[side] = this._fittingProvider.HiFittingConfigurations[side].GlobalFeatures;
                }
            }

            return globalFeatures;
        }

        /// <summary>
        /// Only clears caches; the next property access rebuilds them from the provider.
        /// </summary>
        private void ResetFittingData()
        {
            this._fittingDescription = null;
            this._hiFittingDescriptions = null;
            this._globalFeatures = null;
        }

        private void OnFittingUpdated(object sender, EventArgs<bool> e)
        {
            // Caches are cleared before raising the event so handlers reading the properties get
            // fresh data.
            this.ResetFittingData();
            this.FittingDataChanged.Notify(this, new EventArgs<bool>(this.HasFittingData));
        }

        #endregion
    }
}
