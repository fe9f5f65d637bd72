using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Web.SupportMedia;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Core.Collections;

namespace Norlebex.MobileApps.WebServices.Services
{
    /// <summary>
    /// A DTO containing data relevant for receiving available support videos
    /// </summary>
    public sealed class SupportVideoSettings : ValidatableSettingsBase, ISupportVideoSettings
        {
        #region Constants and Fields

        private string _requestedHiType;

        private readonly BulkObservableCollection<IVideoInfo> _availableVideos = new BulkObservableCollection<IVideoInfo>();

        #endregion

        #region ISupportVideoSettings implementation

        /// <summary>
        /// Gets a collection containing information about all available videos
        /// </summary>
        public IReadOnlyObservableCollection<IVideoInfo> AvailableVideos
            {
            get
                {
                return _availableVideos;
                }
            }

        /// <summary>
        /// Gets the sanitized hi type used to obtain the available videos from the server
        /// </summary>
        public string RequestedHiType
            {
            get
                {
                return _requestedHiType;
                }
            }

        #endregion

        /// <summary>
        /// Sets the settings invalid if they are not
        /// </summary>
        /// <returns>A value indicating if the settings has been modified</returns>
        public bool SetInvalid()
            {
            // Lists and requested type are cleared even when the settings were already invalid;
            // the return value only reports the change of validity.
            bool isModified = UpdateIsValid(false);

            _availableVideos.ReplaceCollection(Enumerable.Empty<IVideoInfo>());
            // Empty never equals a real hi type, so the next query for this side always goes to
            // the server.
            _requestedHiType = string.Empty;

            return isModified;
            }

        /// <summary>
        /// Updates the settings
        /// </summary>
        /// <param name="availableVideos">The collection of available videos</param>
        /// <param name="requestedHiType">The hi type used for querying the available videos</param>
        /// <returns>A value indicating if settings have been modified; always true</returns>
        public bool Update(IEnumerable<IVideoInfo> availableVideos, string requestedHiType)
            {
            UpdateIsValid(true);

            // The whole collection is replaced in one step rather than item by item.
            _availableVideos.ReplaceCollection(availableVideos);
            _requestedHiType = requestedHiType;

            // Always true, so the side is reported even when the same videos come back, for
            // instance after an earlier invalidation.
            return true;
            }
        }
}
