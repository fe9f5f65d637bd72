using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob
{
    /// <summary>
    /// Reports how a blob's schema version compares with the schema version of the app reading it.
    /// </summary>
    public interface IApplicationCompatibilityResult
    {
        /// <summary>
        /// The application compatibility status between the serialized data and the apps current data schema.
        /// </summary>
        ApplicationVersionCompatibilityStatus Status { get; }

        /// <summary>
        /// Gets the version of data and transport schema currently used by the calling app.
        /// </summary>
        System.Version CurrentApplicationDataSchemaVersion { get; }

        /// <summary>
        /// Gets the version of data and transport schema originally serialized.
        /// </summary>
        System.Version SerializedApplicationDataSchemVersion { get; }
    }
}
