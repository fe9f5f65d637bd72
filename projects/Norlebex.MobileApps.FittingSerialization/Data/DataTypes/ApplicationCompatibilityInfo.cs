using System;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes
{
    [ProtoContract]
    public sealed class ApplicationCompatibilityInfo : IApplicationCompatibilityInfo
    {
        private static readonly Version DubaiCurrentCompatibilityVersionBackingField = new Version(2, 0, 0, 0);
        private static readonly Version FuzionCurrentCompatibilityVersionBackingField = new Version(1, 1, 0, 0);
        private static readonly Version CooperCurrentCompatibilityVersionBackingField = new Version(1, 0, 0, 0);
        private static readonly Version UnsupportedApplicationVersionBackingField = new Version(0, 0, 0, 0);

        internal ApplicationCompatibilityInfo() { }

        internal ApplicationCompatibilityInfo(Version dubaiCurrentVersion, Version fuzionCurrentVersion, Version cooperCurrentVersion)
        {
            DubaiCompatibilitySerializableVersion = dubaiCurrentVersion;
            FuzionCompatibilitySerializableVersion = fuzionCurrentVersion;
            CooperCompatibilitySerializableVersion = cooperCurrentVersion;
        }

        private SerializableVersion _dubaiCompatibilitySerializableVersion = UnsupportedApplicationVersion;

        private SerializableVersion _fuzionCompatibilitySerializableVersion = UnsupportedApplicationVersion;

        private SerializableVersion _cooperCompatibilitySerializableVersion = UnsupportedApplicationVersion;

        /// <summary>
        /// The protobuf field numbers 2, 3 and 4 are part of the wire format. Changing or reusing
        /// them stops data written earlier from landing in these entries.
        /// </summary>
        [ProtoMember(2)]
        internal SerializableVersion DubaiCompatibilitySerializableVersion
        {
            get { return _dubaiCompatibilitySerializableVersion; }
            set { _dubaiCompatibilitySerializableVersion = value; }
        }

        [ProtoMember(3)]
        internal SerializableVersion FuzionCompatibilitySerializableVersion
        {
            get { return _fuzionCompatibilitySerializableVersion; }
            set { _fuzionCompatibilitySerializableVersion = value; }
        }

        [ProtoMember(4)]
        internal SerializableVersion CooperCompatibilitySerializableVersion
        {
            get { return _cooperCompatibilitySerializableVersion; }
            set { _cooperCompatibilitySerializableVersion = value; }
        }

        /// <summary>
        /// This public read-only view converts the SerializableVersion to a System.Version on every
        /// read.
        /// </summary>
        public Version DubaiCompatibilityVersion => DubaiCompatibilitySerializableVersion;

        public Version FuzionCompatibilityVersion => FuzionCompatibilitySerializableVersion;

        public Version CooperCompatibilityVersion => CooperCompatibilitySerializableVersion;

        /// <summary>
        /// Builds a new instance on every read, so a change made to one returned object does not
        /// carry over to the next.
        /// </summary>
        public static IApplicationCompatibilityInfo CurrentApplicationCompatibilityInfo
        {
            get
            {
                return new ApplicationCompatibilityInfo(DubaiCurrentCompatibilityVersionBackingField,
                                                        FuzionCurrentCompatibilityVersionBackingField,
                                                        CooperCurrentCompatibilityVersionBackingField);
            }
        }

        public static Version UnsupportedApplicationVersion => UnsupportedApplicationVersionBackingField;

        /// <summary>
        /// Resolves the identifier against the current fixed versions, so RemoteApp yields 1.1.0.0.
        /// </summary>
        internal static Version GetCurrentApplicationVersion(ApplicationIdentifier applicationIdentifier)
        {
            return GetApplicationDataSchemaVersion(applicationIdentifier, CurrentApplicationCompatibilityInfo);
        }

        internal static Version GetApplicationDataSchemaVersion(ApplicationIdentifier applicationIdentifier, IApplicationCompatibilityInfo applicationCompatibilityInfo)
        {
            // Guard.EnumIsDefined checks the identifier before the switch runs. A defined value
            // that has no case below ends in ArgumentOutOfRangeException.
            Guard.EnumIsDefined(applicationIdentifier, nameof(applicationIdentifier));
            Guard.ArgumentNotNull(applicationCompatibilityInfo, nameof(applicationCompatibilityInfo));

            switch (applicationIdentifier)
            {
                case ApplicationIdentifier.MobileApp:
                    {
                        return applicationCompatibilityInfo.DubaiCompatibilityVersion;
                    }
                case ApplicationIdentifier.RemoteApp:
                    {
                        return applicationCompatibilityInfo.FuzionCompatibilityVersion;
                    }
                case ApplicationIdentifier.RetailApp:
                    {
                        return applicationCompatibilityInfo.CooperCompatibilityVersion;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException(nameof(applicationIdentifier));
                    }
            }
        }
    }
}
