/*
 * Wraps a streaming program description and exposes its access type and HiFeatures as an
 * IFittedStreamingProgram. Both properties read through to the description on every call, so the
 * wrapper holds no state of its own beyond that reference.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using System.Collections.Generic;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Fitting.Programs
{
    /// <summary>
    /// Implementation of <see cref="IFittedStreamingProgram"/>.
    /// </summary>
    /// <seealso cref="IFittedStreamingProgram"/>
    public sealed class FittedStreamingProgram : IFittedStreamingProgram
    {
        #region Members

        /// <summary>
        /// This is the only state, set once in the constructor from the value Guard.ArgumentNotNull
        /// returns.
        /// </summary>
        private readonly IStreamingProgramDescription _streamingProgramDescription;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FittedStreamingProgram"/> class.
        /// </summary>
        /// <param name="streamingProgramDescription">The streaming program description.</param>
        public FittedStreamingProgram(IStreamingProgramDescription streamingProgramDescription)
        {
            _streamingProgramDescription = Guard.ArgumentNotNull(streamingProgramDescription, nameof(streamingProgramDescription));
        }

        #endregion

        #region IFittedStreamingProgram members

        /// <see cref="IFittedStreamingProgram.StreamingProgramAccessType"/>
        public StreamingProgramAccessType StreamingProgramAccessType
        {
            // The value is read on each access rather than cached, so any change in the
            // description shows up here.
            get { return _streamingProgramDescription.StreamingProgramAccessType; }
        }

        /// <see cref="IFittedStreamingProgram.HiFeatures"/>
        public IEnumerable<IHiFeature> HiFeatures
        {
            // Hands out the description's own sequence object, so callers enumerate whatever that
            // object yields, and a null there is passed on as null.
            get { return _streamingProgramDescription.HiFeatures; }
        }

        #endregion
    }
}
