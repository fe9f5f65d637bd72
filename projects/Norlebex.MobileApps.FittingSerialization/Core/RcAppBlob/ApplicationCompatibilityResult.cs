/*
 * Turns the running application's data schema version and the version found in serialized data
 * into a compatibility status. The two-argument constructor picks the status once, through
 * CompareApplicationVersions. The single-argument constructor is for data that carried no
 * compatibility info, and it sets the status without any comparison. Nothing changes after
 * construction, and the three properties only return what the constructor stored.
 */
using System;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob
{
    internal sealed class ApplicationCompatibilityResult : IApplicationCompatibilityResult
    {
        private static readonly Version DefaultVersion = new Version(0, 0, 0, 0);

        private readonly ApplicationVersionCompatibilityStatus _status;

        private readonly Version _currentApplicationDataSchemaVersion;

        private readonly Version _serializedApplicationDataSchemVersion;

        /// <summary>
        /// The status here means the compatibility info as a whole was absent.
        /// SerializedVersionForApplicationMissing instead means the info was present but this
        /// application's entry was 0.0.0.0.
        /// </summary>
        internal ApplicationCompatibilityResult(Version currentApplicationDataSchemaVersion)
        {
            _status = ApplicationVersionCompatibilityStatus.SerializedApplicationCompatibilityInfoMissing;
            _currentApplicationDataSchemaVersion = Guard.ArgumentNotNull(currentApplicationDataSchemaVersion,
                                                                        nameof(currentApplicationDataSchemaVersion));
            _serializedApplicationDataSchemVersion = DefaultVersion;
        }

        internal ApplicationCompatibilityResult(Version currentApplicationDataSchemaVersion,
                                                Version serializedApplicationDataSchemVersion)
        {
            _currentApplicationDataSchemaVersion = Guard.ArgumentNotNull(currentApplicationDataSchemaVersion,
                                                                                 nameof(currentApplicationDataSchemaVersion));
            _serializedApplicationDataSchemVersion = Guard.ArgumentNotNull(serializedApplicationDataSchemVersion,
                                                                                   nameof(serializedApplicationDataSchemVersion));
            _status = CompareApplicationVersions(currentApplicationDataSchemaVersion, serializedApplicationDataSchemVersion);
        }

        public ApplicationVersionCompatibilityStatus Status => _status;

        public Version CurrentApplicationDataSchemaVersion => _currentApplicationDataSchemaVersion;

        public Version SerializedApplicationDataSchemVersion => _serializedApplicationDataSchemVersion;

        private ApplicationVersionCompatibilityStatus CompareApplicationVersions(Version currentApplicationVersion,
                                                                               Version serializedApplicationVersion)
        {
            if (serializedApplicationVersion == ApplicationCompatibilityInfo.UnsupportedApplicationVersion)
            {
                return ApplicationVersionCompatibilityStatus.SerializedVersionForApplicationMissing;
            }

            if (serializedApplicationVersion.Major > currentApplicationVersion.Major)
            {
                return ApplicationVersionCompatibilityStatus.ApplicationUpgradeRequired;
            }

            if (serializedApplicationVersion.Major == currentApplicationVersion.Major
                & serializedApplicationVersion.Minor > currentApplicationVersion.Minor)
            {
                return ApplicationVersionCompatibilityStatus.PotentiallyCompatibleDataSchemaChange;
            }

            if (serializedApplicationVersion.Major == currentApplicationVersion.Major
                && serializedApplicationVersion.Minor == currentApplicationVersion.Minor
                && serializedApplicationVersion.Revision > currentApplicationVersion.Revision)
            {
                return ApplicationVersionCompatibilityStatus.CompatibleDataSchemaChange;
            }

            return ApplicationVersionCompatibilityStatus.Compatible;
        }
    }
}
