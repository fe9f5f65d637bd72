using System.Linq;

using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Provides data transfer object of streaming program.
    /// </summary>
    public static class StreamingProgramExtension
    {
        /// <summary>
        /// Gets the dto streaming program.
        /// </summary>
        /// <param name="streamingProgram">The streaming program.</param>
        /// <returns>Data transfer object of streaming program.</returns>
        public static IFittedStreamingProgram GetDataTransferObject(this IStreamingProgram streamingProgram)
        {
            // Features that convert to the shared null instance are dropped, so the program only
            // lists features the model understands. Where is lazy, so the filter runs each time
            // HiFeatures is enumerated.
            return new FittedStreamingProgram(streamingProgram.StreamingProgramAccessType.GetDataTransferObject(),
                                              streamingProgram.HiFeatures.GetDataTransferObject()
                                                              .Where(f => !ReferenceEquals(f, HiFeature.NullInstance)));
        }
    }
}
