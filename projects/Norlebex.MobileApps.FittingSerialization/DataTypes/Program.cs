namespace Norlebex.MobileApps.FittingSerialization.DataTypes
{
    using System.Collections.Generic;
    using System.Linq;

    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

    using Norlebex.MobileApps.FittingSerialization.Data.Utility;

    /// <summary>
    /// DataContract for IProgram
    /// </summary>
    [ProtoContract]
    internal sealed class Program : IProgram
    {
        /// <summary>
        /// Initializes a new instance of the Program class
        /// </summary>
        /// <remarks>
        /// This dummy-default constructor is needed for protobuf-net
        /// </remarks>
        public Program()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Program class
        /// </summary>
        /// <param name="programType">Program type</param>
        /// <param name="programInstanceIdentifier">Program instance identifier</param>
        /// <param name="togglePosition">Toggle sequence position</param>
        /// <param name="translatedCustomName">Translated custom program name</param>
        /// <param name="isStartupProgram">Whether this program is a startup program</param>
        /// <param name="iconId">Program icon</param>
        /// <param name="hiFeatures">List of features within this program</param>
        public Program(ProgramType programType, uint programInstanceIdentifier, ProgramId togglePosition, string translatedCustomName, bool isStartupProgram, ProgramIconId iconId, IEnumerable<IHiFeature> hiFeatures)
        {
            // ProgramType and TogglePosition must be defined enum members. IconId is stored
            // without that check.
            this.ProgramType = Guard.EnumIsDefined(programType,  "programType");
            this.TogglePosition = Guard.EnumIsDefined(togglePosition, "togglePosition");
            // The custom name may be empty, but it may not be null.
            this.TranslatedCustomName = Guard.ArgumentNotNull(translatedCustomName, "translatedCustomName");

            // Any uint is accepted as the instance identifier. Uniqueness is not checked here.
            this.ProgramInstanceIdentifier = programInstanceIdentifier;
            this.IsStartupProgram = isStartupProgram;
            this.IconId = iconId;
            // The feature collection must be non-null. The setter drops null features and copies
            // the rest into a list.
            this.HiFeatures = Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
        }

        /// <summary>
        /// Gets or sets the Program type
        /// </summary>
        [ProtoMember(2)]
        public ProgramType ProgramType { get; set; }

        /// <summary>
        /// Gets or sets the Program identifier
        /// </summary>
        [ProtoMember(8)]
        public uint ProgramInstanceIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the Program toggle sequence position
        /// </summary>
        [ProtoMember(3)]
        public ProgramId TogglePosition { get; set; }

        /// <summary>
        /// Gets or sets the Translated custom program name
        /// </summary>
        [ProtoMember(4)]
        public string TranslatedCustomName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this program is a startup program
        /// </summary>
        [ProtoMember(5)]
        public bool IsStartupProgram { get; set; }

        /// <summary>
        /// Gets or sets the Program icon
        /// </summary>
        [ProtoMember(6)]
        public ProgramIconId IconId { get; set; }

        /// <summary>
        /// Gets a read-only collection containing this program's features
        /// </summary>
        public IEnumerable<IHiFeature> HiFeatures
        {
            // The backing list is null after deserializing a program with no features, so an empty
            // sequence is returned instead.
            get { return this.HiFeaturesList ?? Enumerable.Empty<IHiFeature>(); }
            private set { this.HiFeaturesList = value.Where(feature => feature != null).ToList(); }
        }

        /// <summary>
        /// Gets or sets the backing list of hearing instrument features in this program
        /// </summary>
        [ProtoMember(7)]
        internal IList<IHiFeature> HiFeaturesList { get; set; }
    }
}
