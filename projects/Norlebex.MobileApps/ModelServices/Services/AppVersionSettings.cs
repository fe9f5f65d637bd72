using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Contains application version and build information
    /// </summary>
    public class AppVersionSettings : ValidatableSettingsBase, IAppVersionSettings
    {
        private readonly uint _majorVersion;
        private readonly uint _minorVersion;
        private readonly uint _patchVersion;
        private readonly string _versionExtension;
        private readonly string _buildNumber;
        private readonly string _revision;

        /// <summary>
        /// Creates object with default values
        /// </summary>
        public AppVersionSettings()
        {
        }

        /// <summary>
        /// Creates an instance of AppVersionSettings with the specified output
        /// </summary>
        /// <param name="majorVersion">The major version of the application (e.g. 1)</param>
        /// <param name="minorVersion">The minor version of the application (e.g. 2)</param>
        /// <param name="patchVersion">The patch version of the application (e.g. 3)</param>
        /// <param name="versionExtension">The version extension of the application (e.g. alpha, beta, rc)</param>
        /// <param name="buildNumber">The build number of the application (e.g. build 2014-11-07T15:14:24)</param>
        /// <param name="revision">The revision of the application APP-533 (e.g APP-533)</param>
        public AppVersionSettings(uint majorVersion, uint minorVersion, uint patchVersion, string versionExtension, string buildNumber, string revision)
        {
            // Zero is a legal version number, so only IsValid tells these values apart from the
            // defaults.
            _majorVersion = majorVersion;
            _minorVersion = minorVersion;
            _patchVersion = patchVersion;
            // The guards run before validity is set, so a null string throws and never yields a
            // half-built valid object.
            _versionExtension = Guard.ArgumentNotNull(versionExtension, "versionExtension");
            _buildNumber = Guard.ArgumentNotNull(buildNumber, "buildNumber");
            _revision = Guard.ArgumentNotNull(revision, "revision");
            // Only this constructor sets validity; the parameterless one leaves the settings
            // invalid with null strings.
            UpdateIsValid(true);
        }

        /// <summary>
        /// The major version of the application (e.g. 1)
        /// </summary>
        public uint MajorVersion
        {
            get { return _majorVersion; }
        }

        /// <summary>
        /// The minor version of the application (e.g. 2)
        /// </summary>
        public uint MinorVersion
        {
            get { return _minorVersion; }
        }

        /// <summary>
        /// The patch version of the application (e.g. 3)
        /// </summary>
        public uint PatchVersion
        {
            get { return _patchVersion; }
        }

        /// <summary>
        /// The version extension of the application (e.g. alpha, beta, rc)
        /// </summary>
        public string VersionExtension
        {
            get { return _versionExtension; }
        }

        /// <summary>
        /// The build number of the application (e.g. build 2014-11-07T15:14:24)
        /// </summary>
        public string BuildNumber
        {
            get { return _buildNumber; }
        }

        /// <summary>
        /// The revision of the application APP-533 (e.g APP-533)
        /// </summary>
        public string Revision
        {
            get { return _revision; }
        }
    }
}
