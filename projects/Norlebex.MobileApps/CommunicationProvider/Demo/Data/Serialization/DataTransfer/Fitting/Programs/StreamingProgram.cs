/*
 * Data-contract DTO for a streaming program: its access type and the features it carries. The
 * features are stored as a List<HiFeature>, so any of the known HiFeature subclasses can be read
 * into it. They are exposed as IHiFeature through a property that never returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs
{
    [DataContract]
    public sealed class StreamingProgram : IStreamingProgramDescription
    {
        private StreamingProgram()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public StreamingProgramAccessType StreamingProgramAccessType { get; private set; }

        public IEnumerable<IHiFeature> HiFeatures
        {
            // Returns an empty sequence when the serialized list is null.
            get { return HiFeaturesSerializedProperty ?? Enumerable.Empty<IHiFeature>(); }
        }

        /// <summary>
        /// The element is named HiFeatures, matching the public property, and each item's concrete
        /// type comes from the known types declared on HiFeature.
        /// </summary>
        [DataMember(Name = "HiFeatures", IsRequired = true, Order = 1)]
        public List<HiFeature> HiFeaturesSerializedProperty { get; private set; }
    }
}
