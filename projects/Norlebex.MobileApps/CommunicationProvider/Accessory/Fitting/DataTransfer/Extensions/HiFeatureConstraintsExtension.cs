namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    using Norlebex.MobileApps.Model;
    using Norlebex.MobileApps.Model.Fitting;

    /// <summary>
    /// HiFeatureConstraints extension
    /// </summary>
    public static class HiFeatureConstraintsExtension
    {
        #region Methods

        /// <summary>
        /// Converts from Serialization Data to Data transfer object
        /// </summary>
        /// <returns>DTO</returns>
        public static HiFeatureConstraints GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Enums.HiFeatureConstraints hiFeatureConstraints)
        {
            // Only BinaurallySynced is carried over; any other flag set in the serialized value is
            // dropped.
            var result = HiFeatureConstraints.None;

            // HasFlag tests whether every bit of BinaurallySynced is set, so extra bits in the input
            // do not affect the result.
            if (hiFeatureConstraints.HasFlag(Norlebex.MobileApps.FittingSerialization.Data.Enums.HiFeatureConstraints.BinaurallySynced))
            {
                result |= HiFeatureConstraints.BinaurallySynced;
            }

            return result;
        }

        #endregion
    }
}
