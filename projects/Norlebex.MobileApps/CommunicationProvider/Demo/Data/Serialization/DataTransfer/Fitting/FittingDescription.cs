/*
 * Data-contract DTO for fitting-level demo data: the fitting software name and version, the
 * assignment type, an optional master side, the per-instrument descriptions and a flag saying
 * whether fitting data exists. Every member is required in the XML and is set only by
 * deserialization. The per-instrument list is stored under a concrete List<HiFittingDescription>
 * and exposed through the interface-typed HiFittingDescriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using IFittingDescription = Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting.IFittingDescription;
using IHiFittingDescription = Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting.IHiFittingDescription;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting
{
    [DataContract]
    public sealed class FittingDescription : IFittingDescription
    {
        private FittingDescription()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public string FittingSoftwareName { get; private set; }

        [DataMember(IsRequired = true, Order = 1)]
        public Version FittingSoftwareVersion { get; private set; }

        [DataMember(IsRequired = true, Order = 2)]
        public HiAssignmentType HiAssignmentType { get; private set; }

        /// <summary>
        /// Nullable, so the element must be present but may carry no side.
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public Side? MasterSide { get; private set; }

        public IEnumerable<IHiFittingDescription> HiFittingDescriptions
        {
            // Falls back to an empty sequence when the serialized list is null, so callers can
            // enumerate it without a null check.
            get { return HiFittingDescriptionsSerializedProperty ?? Enumerable.Empty<IHiFittingDescription>(); }
        }

        /// <summary>
        /// Uses the XML element name HiFittingDescriptions, so the payload keeps the interface
        /// property's name while the serializer gets a concrete element type to create.
        /// </summary>
        [DataMember(Name = "HiFittingDescriptions", IsRequired = true, Order = 5)]
        public List<HiFittingDescription> HiFittingDescriptionsSerializedProperty { get; private set; }

        [DataMember(IsRequired = true, Order = 6)]
        public bool HasFittingData { get; private set; }
    }
}
