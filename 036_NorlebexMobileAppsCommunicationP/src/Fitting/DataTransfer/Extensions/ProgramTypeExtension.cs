/*
 * Converts the serialization layer's program type enum into the model's program type through an
 * extension method with one explicit case per known value. The switch matches enum members by
 * name, not by numeric value, so the two enums may number their members differently without
 * changing the result. Values without a case fall back to the model's none value instead of
 * raising an error, so an unlisted serialized type becomes ProgramNone.
 */
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class ProgramTypeExtension
    {
        /// <summary>
        /// Returns the model counterpart of a serialized program type, and target names do not
        /// always echo the source name: for example Telephone yields ProgramPhone, Rograndom yields
        /// ProgramRandom and Mygiftshearing yields ProgramGiftOfHearing.
        /// </summary>
        public static Model.Fitting.ProgramType GetDataTransferObject(this ProgramType programType)
        {
            // Every case returns directly, so there is no fall-through and no break is needed
            // between cases.
            switch (programType)
            {
                case ProgramType.Ai:
                    return Model.Fitting.ProgramType.ProgramAi;
                case ProgramType.Asteam:
                    return Model.Fitting.ProgramType.ProgramAssistantTeam;
                case ProgramType.Bestall:
                    return Model.Fitting.ProgramType.ProgramBestAll;
                case ProgramType.Caantiwind:
                    return Model.Fitting.ProgramType.ProgramCaAntiWind;
                case ProgramType.Caconversation:
                    return Model.Fitting.ProgramType.ProgramCaConversaion;
                case ProgramType.Casoundcom:
                    return Model.Fitting.ProgramType.ProgramCaSoundCalmComfort;
                case ProgramType.Casoundloc:
                    return Model.Fitting.ProgramType.ProgramCaSoundLocalization;
                case ProgramType.Casoundrelax:
                    return Model.Fitting.ProgramType.ProgramCaSoundRelax;
                case ProgramType.Comfort:
                    return Model.Fitting.ProgramType.ProgramComfort;
                case ProgramType.Comfortplus:
                    return Model.Fitting.ProgramType.ProgramComfortPlus;
                case ProgramType.Fast:
                    return Model.Fitting.ProgramType.ProgramFast;
                case ProgramType.InSitu:
                    return Model.Fitting.ProgramType.ProgramInSitu;
                case ProgramType.Menu:
                    return Model.Fitting.ProgramType.ProgramMenu;
                case ProgramType.Miconversation:
                    return Model.Fitting.ProgramType.ProgramMiConversaion;
                // None maps explicitly to ProgramNone, the same value the default branch returns,
                // so removing this case alone would not change the output.
                case ProgramType.None:
                    return Model.Fitting.ProgramType.ProgramNone;
                case ProgramType.Milocalization:
                    return Model.Fitting.ProgramType.ProgramMiLocalization;
                case ProgramType.Mirelax:
                    return Model.Fitting.ProgramType.ProgramMiRelax;
                case ProgramType.Miwind:
                    return Model.Fitting.ProgramType.ProgramMiWind;
                case ProgramType.Mobile:
                    return Model.Fitting.ProgramType.ProgramMobile;
                case ProgramType.Multimic:
                    return Model.Fitting.ProgramType.ProgramMultiMic;
                case ProgramType.Mygiftshearing:
                    return Model.Fitting.ProgramType.ProgramGiftOfHearing;
                case ProgramType.Natureinsitu:
                    return Model.Fitting.ProgramType.ProgramNatureInSitu;
                case ProgramType.Ncrs:
                    return Model.Fitting.ProgramType.ProgramNcRs;
                // Noprogram has its own model value, ProgramNoProgram, which is distinct from
                // ProgramNone, so a caller that compares the result only against ProgramNone will
                // not match it.
                case ProgramType.Noprogram:
                    return Model.Fitting.ProgramType.ProgramNoProgram;
                case ProgramType.Off:
                    return Model.Fitting.ProgramType.ProgramOff;
                // Omni and Omnidirectional are separate source members and map to separate model
                // values, ProgramOmni and ProgramOmniDirectional.
                case ProgramType.Omni:
                    return Model.Fitting.ProgramType.ProgramOmni;
                case ProgramType.Omnidirectional:
                    return Model.Fitting.ProgramType.ProgramOmniDirectional;
                case ProgramType.Omniwind:
                    return Model.Fitting.ProgramType.ProgramOmniWind;
                case ProgramType.Onecornet:
                    return Model.Fitting.ProgramType.ProgramOneCoRNET;
                case ProgramType.Otomodellow:
                    return Model.Fitting.ProgramType.ProgramOtomodelLow;
                case ProgramType.Partymode:
                    return Model.Fitting.ProgramType.ProgramPartyMode;
                case ProgramType.Player:
                    return Model.Fitting.ProgramType.ProgramPlayer;
                case ProgramType.Restaurant:
                    return Model.Fitting.ProgramType.ProgramRestaurant;
                case ProgramType.Roger:
                    return Model.Fitting.ProgramType.ProgramRoger;
                case ProgramType.Rogerauto:
                    return Model.Fitting.ProgramType.ProgramRogerAuto;
                case ProgramType.Rogerfm:
                    return Model.Fitting.ProgramType.ProgramRogerFm;
                case ProgramType.Rogerpartner:
                    return Model.Fitting.ProgramType.ProgramRogerPartner;
                case ProgramType.Rogerrestaurant:
                    return Model.Fitting.ProgramType.ProgramRogerRestaurant;
                case ProgramType.Rograndom:
                    return Model.Fitting.ProgramType.ProgramRandom;
                case ProgramType.Speech:
                    return Model.Fitting.ProgramType.ProgramSpeech;
                case ProgramType.Telephone:
                    return Model.Fitting.ProgramType.ProgramPhone;
                // Any value not listed above lands here, including an integer cast to the enum
                // that names no member, and becomes ProgramNone, so this method does not throw on
                // unknown input; a newly added serialized member needs its own case or it will be
                // reported as none.
                default:
                    return Model.Fitting.ProgramType.ProgramNone;
            }
        }
    }
}
