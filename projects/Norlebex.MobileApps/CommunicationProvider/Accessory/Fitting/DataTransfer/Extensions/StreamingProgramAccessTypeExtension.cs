/*
 * Converts a serialized streaming-program access type into the model enum member of the same name
 * for the four named members. Any other input yields the model enum's zero value instead of
 * throwing.
 */
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class StreamingProgramAccessTypeExtension
    {
        public static StreamingProgramAccessType GetDataTransferObject(this FittingSerialization.Data.Enums.StreamingProgramAccessType streamingProgramAccessType)
        {
            switch (streamingProgramAccessType)
            {
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.EasyIComPlug:
                    return StreamingProgramAccessType.EasyIComPlug;
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.EasyIComFm:
                    return StreamingProgramAccessType.EasyIComFm;
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.EasyIComA2Dp:
                    return StreamingProgramAccessType.EasyIComA2Dp;
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.EasyIComHfp:
                    return StreamingProgramAccessType.EasyIComHfp;
                // default of an enum is its value zero, whether or not a member has that number.
                // FittedStreamingProgram's constructor then passes the access type through
                // Guard.ArgumentIsDefined.
                default:
                    return default(StreamingProgramAccessType);
            }
        }
    }
}
