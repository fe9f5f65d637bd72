using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class StreamingProgramAccessTypeExtension
    {
        public static StreamingProgramAccessType GetDataTransferObject(this FittingSerialization.Data.Enums.StreamingProgramAccessType streamingProgramAccessType)
        {
            // Cases pair members by name, so the app and serialized enums do not need matching
            // numbers.
            switch (streamingProgramAccessType)
            {
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.NoStreaming:
                    return StreamingProgramAccessType.NoStreaming;
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.NoDirectAccess:
                    return StreamingProgramAccessType.NoDirectAccess;
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.DirectAccess:
                    return StreamingProgramAccessType.DirectAccess;
                case FittingSerialization.Data.Enums.StreamingProgramAccessType.MicOffSwitch:
                    return StreamingProgramAccessType.MicOffSwitch;
                // An unrecognised value falls back to the default of the app enum, the member
                // equal to zero, rather than throwing. If zero is not a defined member, the
                // constructor guard in FittedStreamingProgram rejects the result.
                default:
                    return default(StreamingProgramAccessType);
            }
        }
    }
}
