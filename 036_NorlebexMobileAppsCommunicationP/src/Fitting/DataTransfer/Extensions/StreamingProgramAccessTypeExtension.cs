using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Provides data transfer object of streaming program access type enum.
    /// </summary>
    public static class StreamingProgramAccessTypeExtension
    {
        /// <summary>
        /// Gets the dto streaming program access type.
        /// </summary>
        /// <param name="streamingProgramAccessType">The streaming program access type.</param>
        /// <returns>Data transfer object of streaming program access type.</returns>
        public static global::Norlebex.MobileApps.Model.Fitting.StreamingProgramAccessType GetDataTransferObject(this StreamingProgramAccessType streamingProgramAccessType)
        {
            // Converts the serialized access type member by member into the model enum.
            switch (streamingProgramAccessType)
            {
                case StreamingProgramAccessType.Direct:
                    return global::Norlebex.MobileApps.Model.Fitting.StreamingProgramAccessType.Direct;
                case StreamingProgramAccessType.Microphone:
                    return global::Norlebex.MobileApps.Model.Fitting.StreamingProgramAccessType.Microphone;
                case StreamingProgramAccessType.TelecoilDirect:
                    return global::Norlebex.MobileApps.Model.Fitting.StreamingProgramAccessType.TelecoilDirect;
                case StreamingProgramAccessType.TelecoilMicrophone:
                    return global::Norlebex.MobileApps.Model.Fitting.StreamingProgramAccessType.TelecoilMicrophone;
                // Anything not listed, including an undefined value, becomes None. This keeps the
                // FittedStreamingProgram constructor's defined-value check from failing on
                // unexpected input.
                default:
                    return global::Norlebex.MobileApps.Model.Fitting.StreamingProgramAccessType.None;
            }
        }
    }
}
