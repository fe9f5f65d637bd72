using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface for the App version related settings.
    /// </summary>
    public interface IAppVersionSettings : IValidatableSettings
    {
        /// <summary>
        /// Gets a value for Major version number.
        /// </summary>
        uint MajorVersion { get; }
        /// <summary>
        /// Gets a value for Minor version number.
        /// </summary>
        uint MinorVersion { get; }
        /// <summary>
        /// Gets a value for Patch version number.
        /// </summary>
        uint PatchVersion { get; }
        /// <summary>
        /// Gets a value for Version extension, that is anything after the patch version number in AppVersion file, until a separator '(' is found.
        /// </summary>
        string VersionExtension { get; }
        /// <summary>
        /// Gets a value for Build number.
        /// </summary>
        string BuildNumber { get; }
        /// <summary>
        /// Gets a value for Revision (or change set ) number.
        /// </summary>
        string Revision { get; }
    }
}
