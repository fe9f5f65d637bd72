using Norlebex.MobileApps.Model.Common;
using System;

namespace Norlebex.MobileApps.Model.Fitting
{
    /// <summary>
    /// Fitting provider interface
    /// </summary>
    public interface IFittingProvider
    {
        /// <summary>
        /// Name of the Dynamic Fitting Software that was used to fit the hearing instruments.
        /// </summary>
        string FittingSoftwareName { get; }

        /// <summary>
        /// Version of the Dynamic Fitting Software that was used to fit the hearing instruments.
        /// </summary>
        Version FittingSoftwareVersion { get; }

        /// <summary>
        /// Date and time at which the fitting was done, i.e. the timestamp of the fitting. If the hearing instruments haven't been fitted yet, this property returns the default value.
        /// </summary>
        DateTime Timestamp { get; }

        /// <summary>
        /// Gets the fitted sides.
        /// </summary>
        /// <value>
        /// The fitted sides.
        /// </value>
        Sides FittingSides { get; }

        /// <summary>
        /// Gets the RC application BLOB version.
        /// </summary>
        /// <value>
        /// The RC application BLOB version.
        /// </value>
        Version RcAppBlobVersion { get; }

        /// <summary>
        /// Gets the hearing instrument fitting configurations.
        /// </summary>
        ISideCollection<global::Norlebex.MobileApps.CommunicationProvider.Fitting.IHiFittingConfiguration> HiFittingConfigurations { get; }

        /// <summary>
        /// Gets the fitting configuration.
        /// </summary>
        global::Norlebex.MobileApps.CommunicationProvider.Fitting.IFittingConfiguration FittingConfiguration { get; }

        /// <summary>
        /// Returns true if fitting data is available
        /// </summary>
        bool HasFittingData { get; }

        /// <summary>
        /// The fitting provider is notifying clients about changes in the encapsulated fitting.
        /// </summary>
        event EventHandler<Core.Common.Events.EventArgs<bool>> FittingUpdated;
    }
}
