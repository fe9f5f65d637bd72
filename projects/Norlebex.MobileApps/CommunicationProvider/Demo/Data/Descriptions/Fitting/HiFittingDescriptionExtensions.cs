/*
 * Builds a per-side fitting configuration collection from a set of fitting descriptions. It picks
 * one left and one right description and copies their fields into new HiFittingConfiguration
 * objects.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using System.Collections.Generic;
using System.Linq;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting
{
    /// <summary>
    /// Extension methods for <see cref="IHiFittingDescription"/>.
    /// </summary>
    public static class HiFittingDescriptionExtensions
    {
        #region IHiFittingDescription extensions

        /// <summary>
        /// Converts a list of several <see cref="IHiFittingDescription"/> to a <see cref="ISideCollection{IHiFittingConfiguration}"/>.
        /// </summary>
        /// <param name="hiFittingDescriptions">The list of <see cref="IHiFittingDescription"/>s.</param>
        /// <returns>A <see cref="ISideCollection{IHiFittingConfiguration}"/>.</returns>
        public static ISideCollection<IHiFittingConfiguration> ToHiFittingConfigurationCollection(this IEnumerable<IHiFittingDescription> hiFittingDescriptions)
        {
            // The input is materialized once, so both side searches walk the same array rather
            // than enumerating the source twice.
            IHiFittingDescription[] hiDescriptions = Guard.ArgumentNotNull(hiFittingDescriptions, nameof(hiFittingDescriptions)).ToArray();

            // First throws InvalidOperationException when no description has the wanted side. When
            // several descriptions match, the earliest one in the input is used and the rest are
            // ignored.
            IHiFittingDescription leftHiDescription = hiDescriptions.First(h => h.Side == Side.Left);
            IHiFittingDescription righttHiDescription = hiDescriptions.First(h => h.Side == Side.Right);

            // The collection is built with the left configuration first, then the right.
            return new SideCollection<IHiFittingConfiguration>(leftHiDescription.ToHiConfiguration(), righttHiDescription.ToHiConfiguration());
        }

        private static IHiFittingConfiguration ToHiConfiguration(this IHiFittingDescription hiFittingDescription)
        {
            // A null description maps to a null configuration instead of an exception.
            if (hiFittingDescription == null)
            {
                return null;
            }

            // The description's values are passed field for field into a new configuration object.
            return new HiFittingConfiguration(
                    hiFittingDescription.TogglePrograms,
                    hiFittingDescription.StreamingPrograms,
                    hiFittingDescription.GlobalHiFeatures,
                    hiFittingDescription.Side,
                    hiFittingDescription.HiType,
                    hiFittingDescription.HiVersion,
                    hiFittingDescription.PrivateLabel);
        }

        #endregion
    }
}
