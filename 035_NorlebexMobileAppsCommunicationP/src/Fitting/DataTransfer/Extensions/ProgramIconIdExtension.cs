using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Maps the serialized program icon enum onto the app's ProgramIconId, one member to one member
    /// by name.
    /// </summary>
    public static class ProgramIconIdExtension
    {
        public static ProgramIconId GetDataTransferObject(this FittingSerialization.Data.Enums.ProgramIconId programIconId)
        {
            // Each case pairs members by name, not by numeric value, so the two enums may number
            // their members differently without breaking the mapping.
            switch (programIconId)
            {
                // NotSet maps to NotSet explicitly, and the default branch gives the same result
                // for any value with no case.
                case FittingSerialization.Data.Enums.ProgramIconId.NotSet:
                    return ProgramIconId.NotSet;
                case FittingSerialization.Data.Enums.ProgramIconId.AirPlane:
                    return ProgramIconId.AirPlane;
                case FittingSerialization.Data.Enums.ProgramIconId.Bus:
                    return ProgramIconId.Bus;
                case FittingSerialization.Data.Enums.ProgramIconId.Car:
                    return ProgramIconId.Car;
                case FittingSerialization.Data.Enums.ProgramIconId.Restaurant:
                    return ProgramIconId.Restaurant;
                case FittingSerialization.Data.Enums.ProgramIconId.Train:
                    return ProgramIconId.Train;
                case FittingSerialization.Data.Enums.ProgramIconId.Mobile:
                    return ProgramIconId.Mobile;
                case FittingSerialization.Data.Enums.ProgramIconId.MobileRecord:
                    return ProgramIconId.MobileRecord;
                case FittingSerialization.Data.Enums.ProgramIconId.Notebook:
                    return ProgramIconId.Notebook;
                case FittingSerialization.Data.Enums.ProgramIconId.Office:
                    return ProgramIconId.Office;
                case FittingSerialization.Data.Enums.ProgramIconId.Phone:
                    return ProgramIconId.Phone;
                case FittingSerialization.Data.Enums.ProgramIconId.Snowflake:
                    return ProgramIconId.Snowflake;
                case FittingSerialization.Data.Enums.ProgramIconId.Tape:
                    return ProgramIconId.Tape;
                case FittingSerialization.Data.Enums.ProgramIconId.TVSet:
                    return ProgramIconId.TVSet;
                case FittingSerialization.Data.Enums.ProgramIconId.AudioEntertainment:
                    return ProgramIconId.AudioEntertainment;
                case FittingSerialization.Data.Enums.ProgramIconId.Basket:
                    return ProgramIconId.Basket;
                case FittingSerialization.Data.Enums.ProgramIconId.Bowling:
                    return ProgramIconId.Bowling;
                case FittingSerialization.Data.Enums.ProgramIconId.Camera:
                    return ProgramIconId.Camera;
                case FittingSerialization.Data.Enums.ProgramIconId.Fitness:
                    return ProgramIconId.Fitness;
                case FittingSerialization.Data.Enums.ProgramIconId.FreeProgram:
                    return ProgramIconId.FreeProgram;
                case FittingSerialization.Data.Enums.ProgramIconId.FreeTime:
                    return ProgramIconId.FreeTime;
                case FittingSerialization.Data.Enums.ProgramIconId.Golf:
                    return ProgramIconId.Golf;
                case FittingSerialization.Data.Enums.ProgramIconId.SkatingBoard:
                    return ProgramIconId.SkatingBoard;
                case FittingSerialization.Data.Enums.ProgramIconId.Soccer:
                    return ProgramIconId.Soccer;
                case FittingSerialization.Data.Enums.ProgramIconId.Sport:
                    return ProgramIconId.Sport;
                case FittingSerialization.Data.Enums.ProgramIconId.Tennis:
                    return ProgramIconId.Tennis;
                case FittingSerialization.Data.Enums.ProgramIconId.Bars:
                    return ProgramIconId.Bars;
                case FittingSerialization.Data.Enums.ProgramIconId.Chart:
                    return ProgramIconId.Chart;
                case FittingSerialization.Data.Enums.ProgramIconId.Circles:
                    return ProgramIconId.Circles;
                case FittingSerialization.Data.Enums.ProgramIconId.CircleSegment:
                    return ProgramIconId.CircleSegment;
                case FittingSerialization.Data.Enums.ProgramIconId.Coffee:
                    return ProgramIconId.Coffee;
                case FittingSerialization.Data.Enums.ProgramIconId.Dice:
                    return ProgramIconId.Dice;
                case FittingSerialization.Data.Enums.ProgramIconId.Dna:
                    return ProgramIconId.Dna;
                case FittingSerialization.Data.Enums.ProgramIconId.Eye:
                    return ProgramIconId.Eye;
                case FittingSerialization.Data.Enums.ProgramIconId.Glasses:
                    return ProgramIconId.Glasses;
                case FittingSerialization.Data.Enums.ProgramIconId.Hand:
                    return ProgramIconId.Hand;
                case FittingSerialization.Data.Enums.ProgramIconId.InfoI:
                    return ProgramIconId.InfoI;
                case FittingSerialization.Data.Enums.ProgramIconId.Lamp:
                    return ProgramIconId.Lamp;
                case FittingSerialization.Data.Enums.ProgramIconId.Lock:
                    return ProgramIconId.Lock;
                case FittingSerialization.Data.Enums.ProgramIconId.Lungs:
                    return ProgramIconId.Lungs;
                case FittingSerialization.Data.Enums.ProgramIconId.MarketAnalysis:
                    return ProgramIconId.MarketAnalysis;
                case FittingSerialization.Data.Enums.ProgramIconId.Mask:
                    return ProgramIconId.Mask;
                case FittingSerialization.Data.Enums.ProgramIconId.Ok:
                    return ProgramIconId.Ok;
                case FittingSerialization.Data.Enums.ProgramIconId.Pie:
                    return ProgramIconId.Pie;
                case FittingSerialization.Data.Enums.ProgramIconId.Puzzle:
                    return ProgramIconId.Puzzle;
                case FittingSerialization.Data.Enums.ProgramIconId.Question:
                    return ProgramIconId.Question;
                case FittingSerialization.Data.Enums.ProgramIconId.Quote:
                    return ProgramIconId.Quote;
                case FittingSerialization.Data.Enums.ProgramIconId.Run:
                    return ProgramIconId.Run;
                case FittingSerialization.Data.Enums.ProgramIconId.Sitting:
                    return ProgramIconId.Sitting;
                case FittingSerialization.Data.Enums.ProgramIconId.Smart:
                    return ProgramIconId.Smart;
                // Any serialized value with no matching case, including a value added to the
                // serialized enum later or an undefined number read from storage, quietly becomes
                // NotSet instead of throwing. Adding an icon to both enums therefore needs a new
                // case here, or that icon will show as NotSet.
                default:
                    return ProgramIconId.NotSet;
            }
        }
    }
}
