/*
 * Shows a page of link buttons whose captions and target addresses both come from translations.
 * Views are looked up once in OnCreateView. OnStart starts the view model, sets the captions and
 * attaches the click handlers, and OnStop stops the view model and detaches them, so the handlers
 * are live only between the two calls. Each click translates the link's address key at that moment
 * and passes the result to the matching view model command.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Links
{
    /// <summary>
    /// One button per link; each opens its page through the view model's command.
    /// </summary>
    public sealed class LinksFragment : Fragment
    {
        /// <summary>
        /// Kept from OnCreateView so OnStart and OnStop can attach and detach the same handlers.
        /// All five must exist in the layout, or the later += throws.
        /// </summary>
        private Button _rcAppButton;
        private Button _comPilot2Button;
        private Button _comPilotAirButton;
        private Button _youTubeButton;
        private Button _hearingLikeMeButton;

        /// <summary>
        /// Resolved when the fragment object is created, so it exists before any lifecycle call.
        /// Its TranslationManager supplies both the captions and the addresses.
        /// </summary>
        private readonly LinksViewModel _viewModel = CompositionRoot.Container.Resolve<LinksViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Settings_Help_Links, container, false);

            _rcAppButton = view.FindViewById<Button>(Resource.Id.Links_RcAppButton);
            _comPilot2Button = view.FindViewById<Button>(Resource.Id.Links_ComPilot2Button);
            _comPilotAirButton = view.FindViewById<Button>(Resource.Id.Links_ComPilotAirButton);
            _youTubeButton = view.FindViewById<Button>(Resource.Id.Links_YouTubeButton);
            _hearingLikeMeButton = view.FindViewById<Button>(Resource.Id.Links_HearingLikeMeButton);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Started before the labels are translated and the buttons registered, so everything
            // below runs against a started view model.
            _viewModel.Start();
            TranslateLabels();
            RegisterButtons();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
            // Detaching here pairs with RegisterButtons in OnStart, so a stop-start cycle leaves
            // each button with exactly one handler.
            UnregisterButtons();
        }

        private void OnRcAppButtonClick(object sender, EventArgs e)
        {
            // The address is translated on every click, so it follows the language in effect at
            // the moment of the click.
            _viewModel.LaunchRcAppUrlCommand.Execute(_viewModel.TranslationManager.Translate(LocalizationKeys.Links.RcApp.Url));
        }

        private void OnComPilot2ButtonClick(object sender, EventArgs e)
        {
            _viewModel.LaunchComPilot2UrlCommand.Execute(_viewModel.TranslationManager.Translate(LocalizationKeys.Links.ComPilot2.Url));
        }

        private void OnComPilotAirButtonClick(object sender, EventArgs e)
        {
            _viewModel.LaunchComPilotAirUrlCommand.Execute(_viewModel.TranslationManager.Translate(LocalizationKeys.Links.ComPilotAir.Url));
        }

        private void OnYouTubeButtonClick(object sender, EventArgs e)
        {
            _viewModel.LaunchYouTubeUrlCommand.Execute(_viewModel.TranslationManager.Translate(LocalizationKeys.Links.YouTube.Url));
        }

        private void OnHearingLikeMeButtonClick(object sender, EventArgs e)
        {
            _viewModel.LaunchHearingLikeMeUrlCommand.Execute(_viewModel.TranslationManager.Translate(LocalizationKeys.Links.Hearinglikeme.Url));
        }

        private void RegisterButtons()
        {
            _rcAppButton.Click += OnRcAppButtonClick;
            _comPilot2Button.Click += OnComPilot2ButtonClick;
            _comPilotAirButton.Click += OnComPilotAirButtonClick;
            _youTubeButton.Click += OnYouTubeButtonClick;
            _hearingLikeMeButton.Click += OnHearingLikeMeButtonClick;
        }

        private void UnregisterButtons()
        {
            _rcAppButton.Click -= OnRcAppButtonClick;
            _comPilot2Button.Click -= OnComPilot2ButtonClick;
            _comPilotAirButton.Click -= OnComPilotAirButtonClick;
            _youTubeButton.Click -= OnYouTubeButtonClick;
            _hearingLikeMeButton.Click -= OnHearingLikeMeButtonClick;
        }

        /// <summary>
        /// Runs on every start, so the title and captions follow any change of language made while
        /// the fragment was stopped.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Help.Links);

            // Each caption is set on the view with the button's id, found through this fragment.
            Resource.Id.Links_RcAppButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Links.RcApp.Caption);
            Resource.Id.Links_ComPilot2Button.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Links.ComPilot2.Caption);
            Resource.Id.Links_ComPilotAirButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Links.ComPilotAir.Caption);
            Resource.Id.Links_YouTubeButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Links.YouTube.Caption);
            Resource.Id.Links_HearingLikeMeButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Links.Hearinglikeme.Caption);
        }
    }
}
