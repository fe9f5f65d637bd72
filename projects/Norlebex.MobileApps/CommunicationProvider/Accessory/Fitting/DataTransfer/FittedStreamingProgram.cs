/*
 * Holds a streaming program's access type and its feature sequence, both checked once in the
 * constructor: the type through Guard.ArgumentIsDefined and the sequence against null. The
 * sequence is stored as given. A lazy LINQ query, such as the filtered one
 * StreamingProgramExtension builds, is therefore re-run each time HiFeatures is enumerated.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer
{
    public sealed class FittedStreamingProgram : IFittedStreamingProgram
    {
        private readonly StreamingProgramAccessType _streamingProgramAccessType;
        private readonly IEnumerable<IHiFeature> _hiFeatures;

        public FittedStreamingProgram(StreamingProgramAccessType streamingProgramAccessType, IEnumerable<IHiFeature> hiFeatures)
        {
            _streamingProgramAccessType = Guard.ArgumentIsDefined(streamingProgramAccessType, "streamingProgramAccessType");
            _hiFeatures = Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
        }

        public StreamingProgramAccessType StreamingProgramAccessType
        {
            get { return _streamingProgramAccessType; }
        }

        public IEnumerable<IHiFeature> HiFeatures
        {
            get { return _hiFeatures; }
        }
    }
}
