/*
 * Converts every serialization feature through its own GetDataTransferObject and copies the
 * results into a list, so conversion runs once, eagerly.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class HiFeaturesExtension
    {
        public static IEnumerable<IHiFeature> GetDataTransferObject(this IEnumerable<Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature> hiFeatures)
        {
            return (from hiFeature in hiFeatures select hiFeature.GetDataTransferObject()).ToList();
        }
    }
}
