/*
 * Converts a program icon value from the serialization enum into the model enum of the same name,
 * so icon data read from the device can be handed on as a data transfer object. The mapping is a
 * single switch with one case per named member and a fallback to Unknown, and it has no state and
 * no required call order.
 */
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Provides data transfer object of program icoon id enum.
    /// </summary>
    public static class ProgramIconIdExtension
    {
        /// <summary>
        /// Gets the dto program icon id.
        /// </summary>
        /// <param name="programIconId">The program icon id.</param>
        /// <returns>Data transfer object of program icon id.</returns>
        public static global::Norlebex.MobileApps.Model.Fitting.ProgramIconId GetDataTransferObject(this ProgramIconId programIconId)
        {
            // Each case matches members by name, not by number, so the numeric values of the two
            // enums need not agree for the result to be right; adding a member to only one enum,
            // or renaming one, needs a matching change here.
            switch (programIconId)
            {
                // Unknown has its own case even though the default branch returns the same value,
                // so an explicit Unknown and an unmapped value both end up as the model's Unknown.
                case ProgramIconId.Unknown:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown;
                case ProgramIconId.Cafeteria:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Cafeteria;
                case ProgramIconId.Car:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Car;
                case ProgramIconId.ControlFreak:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.ControlFreak;
                case ProgramIconId.Music:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Music;
                case ProgramIconId.Multimedia1:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Multimedia1;
                case ProgramIconId.Multimedia2:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Multimedia2;
                case ProgramIconId.Multimedia3:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Multimedia3;
                case ProgramIconId.Neutral:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Neutral;
                case ProgramIconId.OutdoorConversation:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.OutdoorConversation;
                case ProgramIconId.Party:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Party;
                case ProgramIconId.PhoneMono:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.PhoneMono;
                case ProgramIconId.Restaurant:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Restaurant;
                case ProgramIconId.RockConcert:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.RockConcert;
                case ProgramIconId.Silence:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Silence;
                case ProgramIconId.Sport:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Sport;
                case ProgramIconId.TV:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.TV;
                case ProgramIconId.WindNoise:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.WindNoise;
                // Unknown1 through Unknown33 are each passed through to their same-named
                // counterpart rather than folded into Unknown, so for example Unknown5 stays
                // Unknown5 and keeps its identity after conversion.
                case ProgramIconId.Unknown1:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown1;
                case ProgramIconId.Unknown2:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown2;
                case ProgramIconId.Unknown3:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown3;
                case ProgramIconId.Unknown4:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown4;
                case ProgramIconId.Unknown5:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown5;
                case ProgramIconId.Unknown6:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown6;
                case ProgramIconId.Unknown7:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown7;
                case ProgramIconId.Unknown8:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown8;
                case ProgramIconId.Unknown9:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown9;
                case ProgramIconId.Unknown10:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown10;
                case ProgramIconId.Unknown11:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown11;
                case ProgramIconId.Unknown12:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown12;
                case ProgramIconId.Unknown13:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown13;
                case ProgramIconId.Unknown14:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown14;
                case ProgramIconId.Unknown15:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown15;
                case ProgramIconId.Unknown16:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown16;
                case ProgramIconId.Unknown17:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown17;
                case ProgramIconId.Unknown18:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown18;
                case ProgramIconId.Unknown19:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown19;
                case ProgramIconId.Unknown20:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown20;
                case ProgramIconId.Unknown21:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown21;
                case ProgramIconId.Unknown22:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown22;
                case ProgramIconId.Unknown23:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown23;
                case ProgramIconId.Unknown24:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown24;
                case ProgramIconId.Unknown25:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown25;
                case ProgramIconId.Unknown26:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown26;
                case ProgramIconId.Unknown27:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown27;
                case ProgramIconId.Unknown28:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown28;
                case ProgramIconId.Unknown29:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown29;
                case ProgramIconId.Unknown30:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown30;
                case ProgramIconId.Unknown31:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown31;
                case ProgramIconId.Unknown32:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown32;
                case ProgramIconId.Unknown33:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown33;
                // Any value without a case falls back to Unknown instead of throwing, for example
                // an integer cast such as (ProgramIconId)999, or a member added to the
                // serialization enum without a case here. Callers therefore cannot tell such a
                // value apart from a genuine Unknown.
                default:
                    return global::Norlebex.MobileApps.Model.Fitting.ProgramIconId.Unknown;
            }
        }
    }
}
