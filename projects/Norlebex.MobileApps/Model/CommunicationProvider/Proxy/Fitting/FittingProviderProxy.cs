using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Fitting
{
    /// <summary>
    ///     Represents a proxy object for the <see cref="IFittingProvider" />.
    /// </summary>
    public sealed class FittingProviderProxy : ProxyBase<IFittingProvider>, IFittingProvider
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="FittingProviderProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public FittingProviderProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.FittingProvider)
        {
            ProxyEvent<EventArgs<bool>>(h => Subject.FittingUpdated += h, h => Subject.FittingUpdated -= h,
                                        OnFittingUpdated);
        }

        /// <summary>
        ///     Gets the name of the fitting software.
        /// </summary>
        public string FittingSoftwareName
        {
            get { return Subject.FittingSoftwareName; }
        }

        /// <summary>
        ///     Gets the version of the fitting software.
        /// </summary>
        public Version FittingSoftwareVersion
        {
            get { return Subject.FittingSoftwareVersion; }
        }

        /// <summary>
        ///     Gets the timestamp of the fitting software.
        /// </summary>
        public DateTime Timestamp { get { return Subject.Timestamp; } }

        /// <summary>
        ///     Gets the hearing sides which the fitting has been done for.
        /// </summary>
        public Sides FittingSides
        {
            get { return Subject.FittingSides; }
        }

        /// <summary>
        /// The rc app blob version
        /// </summary>
        public Version RcAppBlobVersion
        {
            get { return Subject.RcAppBlobVersion; }
        }

        /// <summary>
        ///     Gets the Hi fitting configurations.
        /// </summary>
        public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get { return Subject.HiFittingConfigurations; }
        }

        /// <summary>
        ///     Gets the fitting configuration.
        /// </summary>
        public IFittingConfiguration FittingConfiguration
        {
            get { return Subject.FittingConfiguration; }
        }

        /// <summary>
        ///     Gets a value indicating whether the host device has a Fitting Software blob.
        /// </summary>
        /// <value><c>true</c> if this instance has fitting data; otherwise, <c>false</c>.</value>
        public bool HasFittingData
        {
            get { return Subject.HasFittingData; }
        }

        /// <summary>
        ///     Occurs when something actually changes the fitting data.
        /// </summary>
        public event EventHandler<EventArgs<bool>> FittingUpdated;

        /// <summary>
        /// After a provider switch FittingUpdated is raised even without a change, carrying the new
        /// provider's HasFittingData, so listeners reload fitting data.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            FittingUpdated.Notify(this, new EventArgs<bool>(HasFittingData));
        }

        private void OnFittingUpdated(object sender, EventArgs<bool> e)
        {
            // Passes the provider's own flag through unchanged.
            FittingUpdated.Notify(this, e);
        }
    }
}
