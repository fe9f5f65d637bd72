/*
 * Converts each serialization feature with HiFeatureExtension.GetDataTransferObject; ToList runs
 * the conversion at once, so enumerating the result again does not convert again. A null sequence
 * throws ArgumentNullException from Select.
 */
using System.Collections.Generic;
using System.Linq;

using IHiFeature = Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures.IHiFeature;
using DataHiFeature = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class HiFeaturesExtension
    {
        public static IEnumerable<IHiFeature> GetDataTransferObject(this IEnumerable<DataHiFeature> hiFeatures)
        {
            return hiFeatures.Select<DataHiFeature, IHiFeature>(HiFeatureExtension.GetDataTransferObject).ToList();
        }
    }
}
