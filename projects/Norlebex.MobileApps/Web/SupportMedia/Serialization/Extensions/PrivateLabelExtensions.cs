/*
 * Converts PrivateLabel to and from the codes used in transfer objects. The outbound direction
 * produces the code as a string, and the inbound direction reads an int, so a round trip needs a
 * parse in between. Both directions use the same codes: 0 to 2 and 6 to 11.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Web.SupportMedia.Serialization.Extensions
{
    public static class PrivateLabelExtensions
    {
        #region From and to DTO

        public static string ToDataTransferObject(this PrivateLabel privateLabel)
        {
            switch (privateLabel)
            {
                case PrivateLabel.None:
                    return "0";
                case PrivateLabel.GARRADEX:
                    return "1";
                case PrivateLabel.Ralviza:
                    return "2";
                case PrivateLabel.TorriRen:
                    return "6";
                case PrivateLabel.DorveniaGenericPL:
                    return "7";
                case PrivateLabel.Alreza:
                    return "8";
                case PrivateLabel.Selrafen:
                    return "9";
                case PrivateLabel.Mitano:
                    return "10";
                // Unknown is an ordinary mapped value with code 11 and is distinct from the
                // exception raised for values outside the table.
                case PrivateLabel.Unknown:
                    return "11";
                default:
                    throw new ArgumentOutOfRangeException(privateLabel.ToString(), string.Format(CultureInfo.InvariantCulture, "Unknown value for privateLabel: {0}", privateLabel));
            }
        }

        /// <summary>
        /// Accepts the same codes the outbound switch produces; for example, 10 and 11 map to
        /// labels, while 12 throws ArgumentOutOfRangeException.
        /// </summary>
        public static PrivateLabel ToPrivateLabel(this int privateLabel)
        {
            switch (privateLabel)
            {
                case 0:
                    return PrivateLabel.None;
                case 1:
                    return PrivateLabel.GARRADEX;
                case 2:
                    return PrivateLabel.Ralviza;
                // The mapping jumps from 2 to 6, so 3, 4 and 5 have no label and throw in the
                // default branch.
                case 6:
                    return PrivateLabel.TorriRen;
                case 7:
                    return PrivateLabel.DorveniaGenericPL;
                case 8:
                    return PrivateLabel.Alreza;
                case 9:
                    return PrivateLabel.Selrafen;
                case 10:
                    return PrivateLabel.Mitano;
                case 11:
                    return PrivateLabel.Unknown;
                default:
                    throw new ArgumentOutOfRangeException("privateLabel", string.Format(CultureInfo.InvariantCulture, "Unknown value for privateLabel: {0}",
                                                                                        privateLabel));
            }
        }

        #endregion
    }
}
