using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// App version settings
    /// </summary>
    public class AppVersionSettings : ValidatableSettingsBase, IAppVersionSettings
    {
        // private attributes
        private readonly uint _majorVersion;
        private readonly uint _minorVersion;
        private readonly uint _patchVersion;
        private readonly string _versionExtension;
        private readonly string _buildNumber;
        private readonly string _revision;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppVersionSettings"/> class.
        /// </summary>
        public AppVersionSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppVersionSettings"/> class.
        /// </summary>
        /// <param name="majorVersion">The major version.</param>
        /// <param name="minorVersion">The minor version.</param>
        /// <param name="patchVersion">The patch version.</param>
        /// <param name="versionExtension">The version extension.</param>
        /// <param name="buildNumber">The build number.</param>
        /// <param name="revision">The revision.</param>
        public AppVersionSettings(uint majorVersion, uint minorVersion, uint patchVersion, string versionExtension, string buildNumber, string revision)
        {
            _majorVersion = majorVersion;
            _minorVersion = minorVersion;
            _patchVersion = patchVersion;
            // The string parts must be non-null; an empty element still gives an empty string and
            // passes.
            _versionExtension = versionExtension.ArgumentNotNull("versionExtension");
            _buildNumber = buildNumber.ArgumentNotNull("buildNumber");
            _revision = revision.ArgumentNotNull("revision");

            // Only this constructor marks the settings valid; the parameterless one leaves them
            // invalid.
            UpdateIsValid(true);
        }

        #region IAppVersionSettingsImplementation

        /// <inheritdoc />
        public uint MajorVersion
        {
            get { return _majorVersion; }
        }

        /// <inheritdoc />
        public uint MinorVersion
        {
            get { return _minorVersion; }
        }

        /// <inheritdoc />
        public uint PatchVersion
        {
            get { return _patchVersion; }
        }

        /// <inheritdoc />
        public string VersionExtension
        {
            get { return _versionExtension; }
        }

        /// <inheritdoc />
        public string BuildNumber
        {
            get { return _buildNumber; }
        }

        /// <inheritdoc />
        public string Revision
        {
            get { return _revision; }
        }
        #endregion
    }
}
