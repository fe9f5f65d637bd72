/*
 * Runs the whole app through Helpers.App to check that opting out of analytics survives a restart
 * and stops hits, and that support videos are reported as failing without a server and delivered
 * once a local SupportMediaServer answers. The consent test starts the app twice on one temporary
 * preferences directory, so the second start reads what the first saved. Commands are executed
 * inside DemoRemote.Run, and asynchronous results are awaited with Helpers.App.WaitFor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.MobileApps.Tests.Services;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.Web.Configuration;
using Norlebex.MobileApps.WebServices.Common;
using Norlebex.MobileApps.WebServices.Services;
using SupportMedia;
using Xunit;

namespace Norlebex.MobileApps.Tests.Foundation
{
    /// <summary>Analytics consent and support media, as the app's own container serves them.</summary>
    [Collection(AppCollection.Name)]
    public class FoundationTests
    {
        [Fact]
        public void TheAnalyticsOptOutIsKeptForTheNextStartAndStopsTheHits()
        {
            // A Guid in "N" format (32 hex digits, no hyphens) makes the directory unique per run,
            // so no saved settings leak in from another run.
            var data = Path.Combine(Path.GetTempPath(), "rc-consent-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (new Helpers.App(data: data))
                {
                    var consent = Helpers.App.Resolve<IUserConsentService>();
                    Assert.False(consent.Settings.OptOut);
                    // Hits exist before opting out, which gives the empty check after the restart
                    // its meaning.
                    Assert.NotEmpty(AndroidHost.AnalyticsHits);
                    DemoRemote.Run(() => consent.OptOutFromAnalyticsCommand.Execute(null));
                    Assert.True(consent.Settings.OptOut);
                }

                // A second App clears the container and starts again on the same data directory,
                // as a new launch would.
                using (new Helpers.App(data: data))
                {
                    Assert.True(Helpers.App.Resolve<IUserConsentService>().Settings.OptOut);
                    Assert.True(Helpers.App.Resolve<IAnalyticsGlobalConfigurationService>().Settings.OptOut);
                    Assert.Empty(AndroidHost.AnalyticsHits);
                }
            }
            finally
            {
                // Runs even when an assertion fails; the existence check covers a run where
                // nothing was ever written.
                if (Directory.Exists(data))
                {
                    Directory.Delete(data, true);
                }
            }
        }

        [Fact]
        public void SupportVideosOfTheFittedHearingAidsComeFromTheServerAndItsAbsenceIsReported()
        {
            using (new Helpers.App())
            {
                DemoRemote.Open();
                var videos = Helpers.App.Resolve<ISupportVideoService>();
                var failures = new List<QueryFailure>();
                // Failures arrive through an event, so they are collected to be counted and
                // compared.
                videos.QueryFailed += (sender, e) => failures.Add(e.Data);

                DemoRemote.Run(() => videos.QueryVideosCommand.Execute(null));
                // The failure is raised asynchronously; WaitFor polls for up to 20 seconds.
                Helpers.App.WaitFor(() => failures.Any(), "query failure without a server");
                Assert.Equal(new[] { QueryFailure.ServerNotAnswering }, failures);
                Assert.False(videos.GetSettings(ActionSide.Both).IsValid);

                var endpoint = Helpers.App.Resolve<IWebServiceConfigurationProvider>().WebServiceConfiguration.SupportVideoServiceEndpoint;
                // The server listens on the endpoint the app itself reads from its configuration
                // and serves the entries listed in media.json.
                using (var server = new SupportMediaServer(endpoint, Path.Combine(AppContext.BaseDirectory, "media.json")))
                {
                    server.Start();
                    DemoRemote.Run(() => videos.QueryVideosCommand.Execute(null));
                    var both = videos.GetSettings(ActionSide.Both);
                    // Both conditions are awaited together, because the settings can become valid
                    // before every thumbnail has arrived.
                    Helpers.App.WaitFor(() => both.IsValid && both.AvailableVideos.All(v => v.HasThumbnail), "support videos");
                    Assert.Equal(new[] { "Putting on your hearing aid", "Changing the battery" }, both.AvailableVideos.Select(v => v.DefaultTitle));
                    // Still only the failure from the first query: the successful query added
                    // none.
                    Assert.Single(failures);
                }
            }
        }
    }
}
