/*
 * Keeps one SupportVideoSettings per action side and exposes a command that, while the fitting
 * provider has fitting data, asks the support media client for the videos of each fitted side and
 * then for thumbnails of the videos just received. Sides whose settings change are collected
 * during a run and reported in a single SettingsUpdated event at its end. A network or web failure
 * invalidates the settings of every side and raises QueryFailed. Fitting updates only re-evaluate
 * whether the command may execute; they do not start a query.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Web.SupportMedia;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Web.Exceptions;
using Norlebex.MobileApps.WebServices.Common;
using Norlebex.MobileApps.WebServices.Fitting;

namespace Norlebex.MobileApps.WebServices.Services
{
    /// <summary>
    /// A service which supports querying and accessing information about VxC availability for a specific fitting
    /// </summary>
    public sealed class SupportVideoService : ISupportVideoService
    {
        #region Constants and Fields

        /// <summary>
        /// Image width requested for every thumbnail fetched in a run.
        /// </summary>
        private const int ThumbnailImageWidth = 600;

        private readonly IFittingProvider _fittingProvider;
        private readonly ISupportMediaClient _supportMediaClient;

        /// <summary>
        /// The constructor gives every side in ActionSideExtensions.ActionSides its own entry, so
        /// GetSettings and the indexer lookups below act on objects created here.
        /// </summary>
        private readonly IActionSideCollection<SupportVideoSettings> _settings = new ActionSideCollection<SupportVideoSettings>();
        private readonly ICommand _queryVideosCommand;

        /// <summary>
        /// Collects the sides whose settings changed during the current run; it is emptied only by
        /// NotifySettingsUpdated after the event has been raised.
        /// </summary>
        private readonly IList<ActionSide> _updatedActionSides = new List<ActionSide>();

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportVideoService"/> class.
        /// </summary>
        /// <param name="fittingProvider">An instance implementing <see cref="IFittingProvider"/></param>
        /// <param name="supportMediaClient">An instance implementing <see cref="ISupportMediaClient"/></param>
        /// <exception cref="ArgumentNullException">If <paramref name="fittingProvider"/> is a null reference.</exception>
        /// <exception cref="ArgumentNullException">If <paramref name="supportMediaClient"/> is a null reference.</exception>
        public SupportVideoService(IFittingProvider fittingProvider, ISupportMediaClient supportMediaClient)
            {
            _fittingProvider = fittingProvider.ArgumentNotNull("fittingProvider");
            _supportMediaClient = supportMediaClient.ArgumentNotNull("supportMediaClient");

            foreach (ActionSide actionSide in ActionSideExtensions.ActionSides)
                {
                _settings[actionSide] = new SupportVideoSettings();
                }

            // Execution and the can-execute check both come from the private methods below; the
            // check only reads HasFittingData.
            _queryVideosCommand = new SerializedAsyncCommand(QueryVideosCommandExecute, QueryVideosCommandCanExecute);

            // Ties the command's availability to fitting changes; the handler only raises
            // CanExecuteChanged.
            _fittingProvider.FittingUpdated += OnFittingUpdated;
            }

        #endregion

        #region ISupportVideoService implementation

        /// <summary>
        /// An event raised if settings of the support video information have been updated
        /// </summary>
        public event EventHandler<ActionSidesEventArgs> SettingsUpdated;

        /// <summary>
        /// An event raised if querying the available support videos has failed
        /// </summary>
        public event EventHandler<EventArgs<QueryFailure>> QueryFailed;

        /// <summary>
        /// Gets the <see cref="ISupportVideoSettings"/> for the specified <paramref name="actionSide"/>
        /// </summary>
        /// <param name="actionSide">The <see cref="ActionSide"/> for which to get the settings</param>
        /// <returns>An instance implementing <see cref="ISupportVideoSettings"/></returns>
        public ISupportVideoSettings GetSettings(ActionSide actionSide)
            {
            return _settings[actionSide];
            }

        /// <summary>
        /// Gets an instance implementing <see cref="ICommand"/> to query the available videos
        /// </summary>
        public ICommand QueryVideosCommand
            {
            get
                {
                return _queryVideosCommand;
                }
            }

        #endregion

        /// <summary>
        /// The explicit cast throws InvalidCastException unless the command built in the
        /// constructor implements IRaiseCanExecuteChanged.
        /// </summary>
        private void OnFittingUpdated(object sender, EventArgs<bool> e)
            {
            ((IRaiseCanExecuteChanged)QueryVideosCommand).RaiseCanExecuteChanged();
            }

        private bool QueryVideosCommandCanExecute(object parameter)
            {
            return _fittingProvider.HasFittingData;
            }

        /// <summary>
        /// Thumbnails are requested only for the videos this run returned. Either caught exception
        /// ends the query, but NotifySettingsUpdated still runs, so sides updated before the
        /// failure are reported together with the invalidated ones. Any other exception propagates
        /// and skips the notification.
        /// </summary>
        private async Task QueryVideosCommandExecute(object parameter)
            {
            try
                {
                IEnumerable<IVideoInfo> videos = await UpdateAvailableVideos();
                await UpdateThumbnails(videos);
                }
            catch (NetworkUnavailableException)
                {
                HandleQueryFailure(QueryFailure.NetworkUnreachable);
                }
            catch (WebException)
                {
                HandleQueryFailure(QueryFailure.ServerNotAnswering);
                }

            NotifySettingsUpdated();
            }

        /// <summary>
        /// Invalidates every side, not only the sides that were queried, before listeners learn of
        /// the failure.
        /// </summary>
        private void HandleQueryFailure(QueryFailure queryFailure)
            {
            SetSettingsInvalid(ActionSideExtensions.ActionSides.ToArray());
            QueryFailed.Notify(this, new EventArgs<QueryFailure>(queryFailure));
            }

        /// <summary>
        /// Sides are queried one after another. If one throws, the remaining sides are skipped,
        /// while sides already queried keep their updated settings.
        /// </summary>
        private async Task<IEnumerable<IVideoInfo>> UpdateAvailableVideos()
            {
            var videosFromAllSides = new List<IVideoInfo>();
            foreach (ActionSide actionSide in GetVideoActionSides())
                {
                IEnumerable<IVideoInfo> videosPerSide = await UpdateAvailableVideos(actionSide);
                videosFromAllSides.AddRange(videosPerSide);
                }

            return videosFromAllSides;
            }

        /// <summary>
        /// A side is queried again only when its hi type differs from the one last requested. For
        /// example, if Left was last queried for hi type "A" and the fitting still reports "A", no
        /// request is made, an empty sequence is returned and no thumbnails are fetched for that
        /// side. SetInvalid resets the stored hi type, so a failed run does not block later queries
        /// through this check.
        /// </summary>
        private async Task<IEnumerable<IVideoInfo>> UpdateAvailableVideos(ActionSide actionSide)
            {
            string hiType = GetHiType(actionSide);
            if (_settings[actionSide].RequestedHiType == hiType)
                {
                return Enumerable.Empty<IVideoInfo>();
                }

            PrivateLabel privateLabel = GetPrivateLabel(actionSide);

            List<IVideoInfo> supportVideos =
                (await _supportMediaClient.GetMediaInfoOperationBuilder.WithHiid(hiType)
                                          .WithPrivateLabel(privateLabel)
                                          .Build().GetVideosAsync()).ToList();

            // Update always returns true, so every side that reaches this call is recorded as
            // updated.
            UpdateSettings(actionSide, supportVideos, hiType);

            return supportVideos;
            }

        /// <summary>
        /// Any() skips the server call when no side produced new videos, for example when every hi
        /// type is unchanged.
        /// </summary>
        private async Task UpdateThumbnails(IEnumerable<IVideoInfo> videosToUpdate)
            {
            if (videosToUpdate.Any())
                {
                await
                    _supportMediaClient.UpdateThumbnailImageDataOperationBuilder.WithSupportMediaInfos(videosToUpdate)
                                       .WithImageWidth(ThumbnailImageWidth).Build().RunAsync();
                }
            }

        private void UpdateSettings(ActionSide actionSide, IEnumerable<IVideoInfo> supportVideos, string requestedHiType)
            {
            if (_settings[actionSide].Update(supportVideos, requestedHiType))
                {
                _updatedActionSides.Add(actionSide);
                }
            }

        /// <summary>
        /// SetInvalid clears the videos of every side passed, but only sides that report a
        /// modification are recorded for the next notification.
        /// </summary>
        private void SetSettingsInvalid(params ActionSide[] actionSides)
            {
            foreach (ActionSide actionSide in actionSides.Where(actionSide => _settings[actionSide].SetInvalid()))
                {
                _updatedActionSides.Add(actionSide);
                }
            }

        /// <summary>
        /// The list is cleared after the event, so the next run starts collecting from nothing. If
        /// no side changed, no event is raised.
        /// </summary>
        private void NotifySettingsUpdated()
            {
            if (_updatedActionSides.Any())
                {
                SettingsUpdated.Notify(this, new ActionSidesEventArgs(_updatedActionSides));
                _updatedActionSides.Clear();
                }
            }

        /// <summary>
        /// With both sides fitted, matching hi types lead to a single query under ActionSide.Both;
        /// differing hi types lead to separate Left and Right queries. Any other FittingSides value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private IEnumerable<ActionSide> GetVideoActionSides()
            {
            switch (_fittingProvider.FittingSides)
                {
                case Sides.None:
                    return Enumerable.Empty<ActionSide>();
                case Sides.Left:
                    return new List<ActionSide> { ActionSide.Left };
                case Sides.Right:
                    return new List<ActionSide> { ActionSide.Right };
                case Sides.Both:
                    if (_fittingProvider.HiTypes[Side.Left] == _fittingProvider.HiTypes[Side.Right])
                        {
                        return new List<ActionSide> { ActionSide.Both };
                        }

                    return new List<ActionSide> { ActionSide.Left, ActionSide.Right };
                default:
                    throw new ArgumentOutOfRangeException("FittingSides",
                        string.Format(CultureInfo.InvariantCulture,
                            "Unsupported value for FittingSides {0}",
                            _fittingProvider.FittingSides));
                }
            }

        /// <summary>
        /// The action side is converted with ToSingleSideOrDefault to pick the hi type key. The hi
        /// type read here is also the value compared against RequestedHiType and stored by
        /// UpdateSettings.
        /// </summary>
        private string GetHiType(ActionSide actionSide)
            {
            return _fittingProvider.HiTypes[actionSide.ToSingleSideOrDefault()];
            }

        /// <summary>
        /// Uses the same ToSingleSideOrDefault mapping as GetHiType, so the hi type and private
        /// label sent for a side come from the same key.
        /// </summary>
        private PrivateLabel GetPrivateLabel(ActionSide actionSide)
            {
            return _fittingProvider.PrivateLabels[actionSide.ToSingleSideOrDefault()];
            }
        }
}
