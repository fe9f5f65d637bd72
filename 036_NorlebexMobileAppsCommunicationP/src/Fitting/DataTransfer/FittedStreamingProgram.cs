using System.Collections.Generic;

using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer
{
    /// <summary>
    /// Represents streaming programs in fitted hearing device
    /// </summary>
    public sealed class FittedStreamingProgram : IFittedStreamingProgram
    {
        /// <summary>
        /// Field that stores the value of <see cref="StreamingProgramAccessType"/> property.
        /// </summary>
        private readonly StreamingProgramAccessType _streamingProgramAccessType;

        /// <summary>
        /// Field that stores the value of <see cref="HiFeatures"/> property.
        /// </summary>
        private readonly IEnumerable<IHiFeature> _hiFeatures;

        /// <summary>
        /// Initializes a new instance of the <see cref="FittedStreamingProgram"/> class.
        /// </summary>
        /// <param name="streamingProgramAccessType">Type of the streaming program access.</param>
        /// <param name="hiFeatures">The HI features.</param>
        public FittedStreamingProgram(StreamingProgramAccessType streamingProgramAccessType, IEnumerable<IHiFeature> hiFeatures)
        {
            // Rejects enum values outside the defined set; None from the converter passes this
            // check.
            _streamingProgramAccessType = streamingProgramAccessType.ArgumentIsDefined("streamingProgramAccessType");
            // An empty sequence is allowed and means the program has no adjustable features. The
            // sequence is stored as given, without being copied.
            _hiFeatures = hiFeatures.ArgumentNotNull("hiFeatures");
        }

        /// <summary>
        /// Gets the Access Type to the voice that is played through the selected streaming program.
        /// </summary>
        public StreamingProgramAccessType StreamingProgramAccessType
        {
            // Fixed at construction; the type has no setters.
            get { return _streamingProgramAccessType; }
        }

        /// <summary>
        /// Gets the Hi-Features showing the allowed range of Hi-Function per <see cref="IProgram"/> (intensity parameter).
        /// </summary>
        /// <value>
        /// The Hi-Features.
        /// </value>
        public IEnumerable<IHiFeature> HiFeatures
        {
            // Returns the stored sequence itself, so a lazy source is evaluated again on every
            // enumeration.
            get { return _hiFeatures; }
        }
    }
}
