namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    using Norlebex.MobileApps.Model.Common;

    /// <summary>
    /// PrivateLabel extension
    /// </summary>
    public static class PrivateLabelExtension
    {
        #region Methods

        /// <summary>
        /// Converts from Serialization Data to Data transfer object
        /// </summary>
        /// <returns>DTO</returns>
        public static PrivateLabel GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel privateLabel)
        {
            // Labels without a case here, including new serialized values, become None, which the
            // constructor still accepts as long as None is a defined member.
            switch (privateLabel)
            {
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Neutral:
                    return PrivateLabel.Neutral;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.DradeDor:
                    return PrivateLabel.DradeDor;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Norlebex_AudiologyLine:
                    return PrivateLabel.NorlebexAudiologyLine;
                // This source member maps to a differently named target member; the two enums do
                // not share names for this label.
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.GN_Resound:
                    return PrivateLabel.GalroLia;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.MelneTia:
                    return PrivateLabel.MelneTia;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.DratelioCielo:
                    return PrivateLabel.DratelioCielo;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.DratelioMed:
                    return PrivateLabel.DratelioMed;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.DratelioMini:
                    return PrivateLabel.DratelioMini;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Lansato:
                    return PrivateLabel.Lansato;
                default:
                    return PrivateLabel.None;
            }
        }

        #endregion
    }
}
