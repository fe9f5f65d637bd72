/*
 * Builds the model streaming program from a serialized one. The access type is converted by its
 * enum extension, and the converted feature list is filtered by reference to drop the shared
 * HiFeature.NullInstance placeholder.
 */
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class StreamingProgramExtension
    {
        public static IFittedStreamingProgram GetDataTransferObject(this IStreamingProgram streamingProgram)
        {
            return new FittedStreamingProgram(streamingProgram.StreamingProgramAccessType.GetDataTransferObject(),
                streamingProgram.HiFeatures.GetDataTransferObject().Where(f => !ReferenceEquals(f, HiFeatures.HiFeature.NullInstance)));
        }
    }
}
