/*
 * Maps the serialized private-label enum onto the model's private-label enum with one switch,
 * mostly between members of the same name.
 */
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
            // Each named serialized member has its own case; a value with no case, such as an
            // undefined cast integer, reaches the default.
            switch (privateLabel)
            {
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.GARRADEX:
                    return PrivateLabel.GARRADEX;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Ralviza:
                    return PrivateLabel.Ralviza;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.TorriRen:
                    return PrivateLabel.TorriRen;
                // This is the only case whose target member has a different name from its source
                // member, so matching the two enums by name alone would miss this pair.
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Argosy:
                    return PrivateLabel.Selrafen;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.DorveniaGenericPL:
                    return PrivateLabel.DorveniaGenericPL;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Alreza:
                    return PrivateLabel.Alreza;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Mitano:
                    return PrivateLabel.Mitano;
                // Unknown is carried over as Unknown and stays distinct from None, which only the
                // default branch produces.
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Unknown:
                    return PrivateLabel.Unknown;
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel.Balance:
                    return PrivateLabel.Balance;
                // No exception is thrown for unmapped values; the fitting configuration
                // constructor then passes this result through Guard.ArgumentIsDefined.
                default:
                    return PrivateLabel.None;
            }
        }

        #endregion
    }
}
