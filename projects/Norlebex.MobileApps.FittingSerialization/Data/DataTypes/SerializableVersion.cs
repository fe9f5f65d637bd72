/*
 * Stores a System.Version as four required protobuf integers and converts both ways implicitly,
 * using -1 for undefined components, so versions with two or three parts round-trip with their
 * original length.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes
{
    [ProtoContract]
    internal class SerializableVersion
    {
        /// <summary>
        /// Matches the -1 that System.Version reports for an unset Build or Revision, so those
        /// values copy across unchanged.
        /// </summary>
        private const int UndefinedVersionComponent = -1;

        public SerializableVersion()
        {
            Major = UndefinedVersionComponent;
            Minor = UndefinedVersionComponent;
            Build = UndefinedVersionComponent;
            Revision = UndefinedVersionComponent;
        }

        internal SerializableVersion(System.Version version)
        {
            version.ArgumentNotNull("version");

            Major = version.Major;
            Minor = version.Minor;
            Build = version.Build;
            Revision = version.Revision;
        }

        /// <summary>
        /// IsRequired makes protobuf-net write the field even at its default value; tag numbers 1
        /// to 4 are the wire format and must stay fixed.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        internal int Revision { get; set; }

        [ProtoMember(3, IsRequired = true)]
        internal int Build { get; set; }

        [ProtoMember(2, IsRequired = true)]
        internal int Minor { get; set; }

        [ProtoMember(1, IsRequired = true)]
        internal int Major { get; set; }

        /// <summary>
        /// Picks the constructor by how many components are set: 1.2.3 with Revision -1 gives
        /// Version(1,2,3), and a Build of -1 gives Version(1,2) whatever Revision holds.
        /// </summary>
        public static implicit operator System.Version(SerializableVersion source)
        {
            if (HasValue(source.Build))
            {
                if (HasValue(source.Revision))
                {
                    return new System.Version(source.Major, source.Minor, source.Build, source.Revision);
                }

                return new System.Version(source.Major, source.Minor, source.Build);
            }

            return new System.Version(source.Major, source.Minor);
        }

        public static implicit operator SerializableVersion(System.Version source)
        {
            return new SerializableVersion(source);
        }

        #region Helper Methods

        private static bool HasValue(int value)
        {
            return value != UndefinedVersionComponent;
        }

        #endregion Helper Methods
    }
}
