using System;
using System.Globalization;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Web.SupportMedia.Serialization.Extensions
{
    /// <summary>
    /// Brand labels use service codes with gaps; 3, 4 and 5 have no label and throw when read back.
    /// </summary>
    public static class PrivateLabelExtensions
    {
        #region From and to DTO

        /// <summary>
        /// Returns the code as a string while ToPrivateLabel reads an int, so both directions must
        /// agree on the same numbers.
        /// </summary>
        public static string ToDataTransferObject(this PrivateLabel privateLabel)
        {
            switch (privateLabel)
            {
                case PrivateLabel.MeldaTix:
                    return "0";
                case PrivateLabel.DorveniaAustria:
                    return "1";
                case PrivateLabel.TaltalinGermany:
                    return "2";
                case PrivateLabel.TaltalinAustria:
                    return "6";
                case PrivateLabel.DorveniaFrance:
                    return "7";
                case PrivateLabel.DorveniaSpain:
                    return "8";
                case PrivateLabel.EvvidorEngland:
                    return "9";
                case PrivateLabel.DorveniaGermany:
                    return "10";
                case PrivateLabel.EvvidorSweden:
                    return "11";
                default:
                    // The parameter name passed is the value's text rather than "privateLabel".
                    throw new ArgumentOutOfRangeException(privateLabel.ToString(), string.Format(CultureInfo.InvariantCulture, "Unknown value for privateLabel: {0}", privateLabel));
            }
        }

        /// <summary>
        /// Every code not listed, including negative ones, throws ArgumentOutOfRangeException.
        /// </summary>
        public static PrivateLabel ToPrivateLabel(this int privateLabel)
        {
            switch (privateLabel)
            {
                case 0:
                    return PrivateLabel.MeldaTix;
                case 1:
                    return PrivateLabel.DorveniaAustria;
                case 2:
                    return PrivateLabel.TaltalinGermany;
                case 6:
                    return PrivateLabel.TaltalinAustria;
                case 7:
                    return PrivateLabel.DorveniaFrance;
                case 8:
                    return PrivateLabel.DorveniaSpain;
                case 9:
                    return PrivateLabel.EvvidorEngland;
                case 10:
                    return PrivateLabel.DorveniaGermany;
                case 11:
                    return PrivateLabel.EvvidorSweden;
                default:
                    throw new ArgumentOutOfRangeException("privateLabel", string.Format(CultureInfo.InvariantCulture, "Unknown value for privateLabel: {0}",
                                                                                        privateLabel));
            }
        }

        #endregion
    }
}
