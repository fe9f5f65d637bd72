namespace Norlebex.MobileApps.FittingSerialization.DataTypes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
    using Norlebex.MobileApps.FittingSerialization.Data.Utility;

    /// <summary>
    /// DataContract for IHiFittingConfiguration
    /// </summary>
    [ProtoContract]
    internal sealed class HiFittingConfiguration : IHiFittingConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the HiFittingConfiguration class
        /// </summary>
        /// <remarks>
        /// This dummy-default constructor is needed for protobuf-net
        /// </remarks>
        public HiFittingConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the HiFittingConfiguration class
        /// </summary>
        /// <param name="side">Which side (Left or Right) this hearing instrument is</param>
        /// <param name="programs">List of programs activated in this hearing instrument</param>
        /// <param name="streamingPrograms">List of streaming programs activated in this hearing instrument</param>
        /// <param name="globalFeatures">List of hearing instrument-level features</param>
        /// <param name="hiType">Hearing instrument type</param>
        /// <param name="hiVersion">Hearing instrument version</param>
        /// <param name="privateLabel">Private label</param>
        public HiFittingConfiguration(Side side, IEnumerable<IProgram> programs, IEnumerable<IStreamingProgram> streamingPrograms, IEnumerable<IHiFeature> globalFeatures, string hiType, Version hiVersion, PrivateLabel privateLabel)
        {
            // Side and PrivateLabel must be defined enum members. Out-of-range numeric casts are
            // rejected at construction.
            this.Side = Guard.EnumIsDefined(side, "side");
            // The collections must be non-null. The private setters then drop null elements and
            // copy the rest into lists.
            this.Programs = Guard.ArgumentNotNull(programs, "programs");
            this.StreamingPrograms = Guard.ArgumentNotNull(streamingPrograms, "streamingPrograms");
            this.GlobalFeatures = Guard.ArgumentNotNull(globalFeatures, "globalFeatures");
            // HiType may be empty, but it may not be null.
            this.HiType = Guard.ArgumentNotNull(hiType, "hiType");
            this.HiVersion = Guard.ArgumentNotNull(hiVersion, "hiVersion");
            this.PrivateLabel = Guard.EnumIsDefined(privateLabel, "privateLabel");

            // Validation runs after the fields are assigned and throws InvalidOperationException
            // if two programs share a toggle position. It checks the caller's sequence, not the
            // null-filtered copy.
            this.ValidateProgramToggleSequence(programs);
        }

        /// <summary>
        /// Gets or sets the Side this hearing instrument is
        /// </summary>
        [ProtoMember(5)]
        public Side Side { get; set; }

        /// <summary>
        /// Gets a read-only collection containing this hearing instrument's programs
        /// </summary>
        public IEnumerable<IProgram> Programs
        {
            get
            {
                // After protobuf-net deserializes through the default constructor, the backing
                // list can be null. Returning an empty sequence keeps callers from having to
                // null-check.
                return this.ProgramsList ?? Enumerable.Empty<IProgram>();
            }

            private set
            {
                // Null programs are dropped, and the result is materialised once so that later
                // enumeration does not re-run the caller's query.
                this.ProgramsList = value.Where(program => program != null).ToList();
            }
        }

        /// <summary>
        /// Gets a read-only collection containing this hearing instrument's streaming programs
        /// </summary>
        public IEnumerable<IStreamingProgram> StreamingPrograms
        {
            get
            {
                // An absent list after deserialization is exposed as an empty sequence.
                return this.StreamingProgramsList ?? Enumerable.Empty<IStreamingProgram>();
            }

            private set
            {
                // Null streaming programs are filtered out before storing.
                this.StreamingProgramsList = value.Where(streamingProgram => streamingProgram != null).ToList();
            }
        }

        /// <summary>
        /// Gets a read-only collection containing this hearing instrument's global features
        /// </summary>
        public IEnumerable<IHiFeature> GlobalFeatures
        {
            get
            {
                // An absent list after deserialization is exposed as an empty sequence.
                return this.GlobalFeaturesList ?? Enumerable.Empty<IHiFeature>();
            }

            private set
            {
                // Null features are filtered out. The result is a concrete List because the
                // backing property is typed List.
                this.GlobalFeaturesList = Enumerable.ToList(value.Where(feature => feature != null));
            }
        }

        /// <summary>
        /// Gets or sets the Hearing Instrument Type
        /// </summary>
        [ProtoMember(6)]
        public string HiType { get; set; }

        /// <summary>
        /// Gets the Hearing Instrument Version
        /// </summary>
        public Version HiVersion
        {
            // The public Version is not serialized itself. It is converted to and from
            // SerializableVersion, which carries protobuf member 7.
            get { return (Version)this.SerializableHiVersion; }
            private set { this.SerializableHiVersion = (SerializableVersion)value; }
        }

        /// <summary>
        /// Gets or sets the PrivateLabel
        /// </summary>
        [ProtoMember(8)]
        public PrivateLabel PrivateLabel { get; set; }

        /// <summary>
        /// Gets or sets the backing list of programs in this configuration
        /// </summary>
        [ProtoMember(2)]
        internal IList<IProgram> ProgramsList { get; set; }

        /// <summary>
        /// Gets or sets the backing list of streaming programs in this configuration
        /// </summary>
        [ProtoMember(3)]
        internal IList<IStreamingProgram> StreamingProgramsList { get; set; }

        /// <summary>
        /// Gets or sets the backing list of global features in this configuration
        /// </summary>
        [ProtoMember(4)]
        internal List<IHiFeature> GlobalFeaturesList { get; set; }

        /// <summary>
        /// Gets or sets the backing HiVersion property for serialization
        /// </summary>
        [ProtoMember(7)]
        internal SerializableVersion SerializableHiVersion { get; set; }

        /// <summary>
        /// Checks the list of programs provided to verify the following:
        /// - Toggle positions for each program are unique across all programs in IHiFittingConfiguration.Programs
        /// </summary>
        /// <param name="programs">List of programs to validate</param>
        private void ValidateProgramToggleSequence(IEnumerable<IProgram> programs)
        {
            // Projection and the duplicate check use the enum value directly. For example,
            // positions A, B, A give a count of 3 against 2 distinct values and throw.
            var toggleSequenceArray = programs.Select(p => p.TogglePosition).ToList();

            // Comparing the full count against the distinct count detects any duplicate, including
            // more than one.
            if (toggleSequenceArray.Count() != toggleSequenceArray.Distinct().Count())
            {
                throw new InvalidOperationException("Invalid program toggle sequence.  "
                    + "The toggle positions for each program must be unique across all programs in IHiFittingConfiguration.Programs.");
            }
        }
    }
}
