/*
 * Data-contract DTO for a toggle program. It holds the program type, instance identifier, toggle
 * id, translated custom name, startup flag, icon id and feature list, all required in the XML.
 * FittedToggleProgram wraps it and forwards reads to it. The feature list is stored concretely for
 * the serializer and exposed as IHiFeature.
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
    public sealed class ToggleProgram : IToggleProgramDescription
    {
        private ToggleProgram()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public ProgramType ProgramType { get; private set; }

        /// <summary>
        /// Unsigned, so the XML value must fit in 0 to 4294967295 or deserialization fails.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public uint ProgramInstanceIdentifier { get; private set; }

        [DataMember(IsRequired = true, Order = 2)]
        public ProgramToggleId ProgramToggleId { get; private set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string TranslatedCustomName { get; private set; }

        [DataMember(IsRequired = true, Order = 4)]
        public bool IsStartupProgram { get; private set; }

        [DataMember(IsRequired = true, Order = 5)]
        public ProgramIconId IconId { get; private set; }

        public IEnumerable<IHiFeature> HiFeatures
        {
            // Yields an empty sequence instead of null, so wrappers that forward this property
            // hand out a sequence that is safe to enumerate.
            get { return HiFeaturesSerializedProperty ?? Enumerable.Empty<IHiFeature>(); }
        }

        /// <summary>
        /// Serialized as "HiFeatures" in Order 6, after the six scalar members.
        /// </summary>
        [DataMember(Name="HiFeatures", IsRequired = true, Order = 6)]
        public List<HiFeature> HiFeaturesSerializedProperty { get; private set; }
    }
}
