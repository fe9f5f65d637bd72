using System;
using System.Linq;
using System.Xml.Linq;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Resource.Version;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Application version service
    /// </summary>
    public class AppVersionService : IAppVersionService
    {
        // private member variabes
        private readonly AppVersionSettings _settings = new AppVersionSettings();

        /// <summary>
        /// Initializes a new instance of the <see cref="AppVersionService"/> class.
        /// </summary>
        /// <param name="versionResourceProvider">Provides the version resource.</param>
        public AppVersionService(IVersionResourceProvider versionResourceProvider)
        {
            versionResourceProvider.ArgumentNotNull("versionResourceProvider");

            // Replaces the default from the field initializer; a failed read still leaves a
            // default instance, so Settings is never null.
            _settings = InitializeSettings(versionResourceProvider);

            // Raised from the constructor, so no handler can be attached yet and this notifies
            // nobody.
            SettingsUpdated.Notify(this, EventArgs.Empty);
        }

        #region IAppVersionService implementation

        /// <inheritdoc/>
        public IAppVersionSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        /// <inheritdoc/>
        public event EventHandler SettingsUpdated;

        #endregion // #region IAppVersionService implementation

        #region private methods
        /// <summary>
        /// Initializes the settings.
        /// </summary>
        /// <param name="resourceProvider">The resource provider.</param>
        /// <returns>The app version settings.</returns>
        private AppVersionSettings InitializeSettings(IVersionResourceProvider resourceProvider)
        {
            XDocument doc = resourceProvider.AppVersionResource;

            // A document without a root yields default settings, which stay invalid because the
            // default constructor never marks them valid.
            if (doc.Root == null)
            {
                return new AppVersionSettings();
            }

            uint majorVersion = 0;
            uint minorVersion = 0;
            uint patchVersion = 0;

            string versionExtension;
            string buildNumber;
            string revision;
            try
            {
                try
                {
                    // The explicit uint conversion of XElement throws FormatException for text
                    // that is not an unsigned integer, for example a negative number.
                    majorVersion = (uint)GetFirstElementWithName(doc, "Major");
                    minorVersion = (uint)GetFirstElementWithName(doc, "Minor");
                    patchVersion = (uint)GetFirstElementWithName(doc, "Patch");
                }
                catch (FormatException)
                {
                    LogService.Log(this, LogSeverity.Error,
                        "Major, Minor, and Patch version in application version resource must be unsigned integers.");
                    // Rethrown after logging so the outer catch falls back to default settings.
                    throw;
                }

                // The string conversions do not fail on content; a missing element still throws
                // from GetFirstElementWithName.
                versionExtension = (string)GetFirstElementWithName(doc, "VersionExtension");
                buildNumber = (string)GetFirstElementWithName(doc, "BuildNumber");
                revision = (string)GetFirstElementWithName(doc, "Revision");
            }
            catch (Exception)
            {
                // Any failure, including a missing element, returns invalid default settings
                // instead of throwing from the constructor.
                return new AppVersionSettings();
            }

            return new AppVersionSettings(
                majorVersion, minorVersion, patchVersion,
                versionExtension, buildNumber, revision);
        }

        /// <summary>
        /// Gets the value of the first element with name.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>The value of the first element with name.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// is thrown if the document is null.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">if the element name is null.</exception>
        private XElement GetFirstElementWithName(XDocument document, string elementName)
        {
            document.ArgumentNotNull("document");
            elementName.ArgumentNotNull("elementName");

            try
            {
                // Descendants searches the whole tree, so the first matching element at any depth
                // is used; First throws when none exists.
                return document.Descendants(elementName).First();
            }
            catch (Exception)
            {
                LogService.Log(this, LogSeverity.Error,
                    "Element {0} could not be found in application version resource",
                    elementName);
                // Rethrown after logging so the caller decides the fallback.
                throw;
            }
        }
        #endregion // private methods
    }
}
