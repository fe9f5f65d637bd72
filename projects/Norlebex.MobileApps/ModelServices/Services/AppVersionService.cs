using System;
using System.Linq;
using System.Xml.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Resource.Version;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Contains application version and build information
    /// An instance of AppVersionService must be instantiated by the caller after creating the IVersionResourceProvider instance
    /// </summary>
    public class AppVersionService : IAppVersionService
    {
        /// <summary>
        /// This initializer is always replaced in the constructor; it only matters if
        /// InitializeSettings throws before returning.
        /// </summary>
        private readonly AppVersionSettings _settings = new AppVersionSettings();

        /// <summary>
        /// The AppVersionSettings is initialized by design in the constructor
        /// </summary>
        /// <param name="versionResourceProvider">Platform dependent resource provider for getting the version resource file</param>
        public AppVersionService(IVersionResourceProvider versionResourceProvider)
        {
            Guard.ArgumentNotNull(versionResourceProvider, "versionResourceProvider");
            // Every read failure collapses into a default, invalid settings object instead of an
            // exception from the constructor.
            _settings = InitializeSettings(versionResourceProvider);

            // Notify on first instantiation because of design by purpose
            SettingsUpdated.Notify(this);
        }

        /// <summary>
        /// Provides access to the application version and build information
        /// </summary>
        public IAppVersionSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        /// <summary>
        /// Notifies once on service instantiation
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Gets the version information from a version resource file
        /// </summary>
        /// <param name="resourceProvider">Platform dependent resource provider for getting the version resource file</param>
        /// <returns>AppVersionSettings domain class that contains the version and build information</returns>
        private AppVersionSettings InitializeSettings(IVersionResourceProvider resourceProvider)
        {
            var document = resourceProvider.AppVersionResource;

            // A document without a root gives default, invalid settings without any logging.
            if (document.Root == null)
            {
                return new AppVersionSettings();
            }

            uint major = 0;
            uint minor = 0;
            uint patch = 0;

            string versionExtension;
            string buildNumber;
            string revision;

            try
            {
                // Explicitly cast the XML elements to uint.
                // A FormatException is thrown if the element content is not an unsigned integer.
                try
                {
                    // The explicit uint conversion of XElement parses the element text; a value
                    // like "-1" or "1.2" throws FormatException, "3" gives 3.
                    major = (uint)GetFirstElementWithName(document, "Major");
                    minor = (uint)GetFirstElementWithName(document, "Minor");
                    patch = (uint)GetFirstElementWithName(document, "Patch");
                }
                catch (FormatException)
                {
                    LogService.Log(this, LogSeverity.Fault, "Major, Minor, and Patch version in application version resource must be unsigned integers.");
                    // Rethrown after logging so the outer catch turns it into default settings.
                    throw;
                }

                // Explicitly convert the XML elements to strings.
                versionExtension = (string)GetFirstElementWithName(document, "VersionExtension");
                // The string conversion of an existing element never yields null, so these values
                // pass the null guards of the full constructor.
                buildNumber = (string)GetFirstElementWithName(document, "BuildNumber");
                revision = (string)GetFirstElementWithName(document, "Revision");
            }
            catch (Exception)
            {
                // Any failure, including a missing element, yields the default settings with
                // IsValid false and zero versions.
                return new AppVersionSettings();
            }

            return new AppVersionSettings(major, minor, patch, versionExtension, buildNumber, revision);
        }

        /// <summary>
        /// Gets the first element with the specified name from the document
        /// <remarks>
        /// This is needed because there is no XPath support to get XML element contents (original version from XAttribute)
        /// in the portable class library (only LINQ is supported)
        /// </remarks>
        /// </summary>
        /// <param name="document">The XDocument instance from the version resource</param>
        /// <param name="elementName">The name of the element e.g. VersionExtension, Major, Minor, ...</param>
        /// <returns>the value of the element</returns>
        private XElement GetFirstElementWithName(XDocument document, string elementName)
        {
            Guard.ArgumentNotNull(document, "document");
            Guard.ArgumentNotNull(elementName, "elementName");

            // Trow a specific log message for the edge case.
            // "First()" throws also exceptions if the value is null or is not included in the collection.
            try
            {
                // Descendants searches the whole tree, so the first match at any depth wins, e.g.
                // a nested "Major" if it comes first in document order.
                return document.Descendants(elementName).First();
            }
            catch (Exception)
            {
                // First throws on no match; the log names the missing element before the exception
                // is rethrown to the caller.
                LogService.Log(this, LogSeverity.Fault, "Element {0} could not be found in application version resource", elementName);
                throw;
            }
        }
    }
}
