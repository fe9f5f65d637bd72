/*
 * Shows the accessory message settings, alert mode, voice alert level and voice alert language,
 * each as a radio group bound to AccessoryConfigurationViewModel. OnStart starts the view model,
 * subscribes to SettingsUpdated, translates labels, attaches the group handlers and redraws, and
 * OnStop undoes these in reverse order. A pick in a group runs the matching view-model command
 * unless the settings are not valid, and each SettingsUpdated redraws all groups from Settings.
 * The voice sub view holding the level and language options is shown for Voice mode and hidden for
 * Beep.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    public sealed class MessagesFragment : Fragment
    {
        private readonly AccessoryConfigurationViewModel _viewModel;

        private AlertModeRadioGroup           _alertModeGroup;
        private VoiceAlertLevelRadioGroup     _voiceAlertLevelGroup;
        private VoiceAlertLanguageRadioGroup  _voiceAlertLanguageGroup;
        /// <summary>
        /// Holds the voice-only options; only UpdateVoiceViewVisibility changes its visibility.
        /// </summary>
        private View                          _voiceSubView;

        /// <summary>
        /// The view model is passed in and is started and stopped with this fragment's OnStart and
        /// OnStop.
        /// </summary>
        public MessagesFragment(AccessoryConfigurationViewModel viewModel)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, nameof(viewModel));
        }
 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // creates the view
            View view = inflater.Inflate(Resource.Layout.MessagesView, container, false);

            _alertModeGroup          = view.FindViewById<AlertModeRadioGroup         >(Resource.Id.AlertModeRadioGroup);
            _voiceAlertLevelGroup    = view.FindViewById<VoiceAlertLevelRadioGroup   >(Resource.Id.VoiceAlertLevelRadioGroup);
            _voiceAlertLanguageGroup = view.FindViewById<VoiceAlertLanguageRadioGroup>(Resource.Id.VoiceAlertLanguageRadioGroup);
            _voiceSubView            = view.FindViewById(Resource.Id.voiceSubView);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Start comes before the subscription and before UpdateView reads Settings, and labels
            // and handlers are set before the first redraw.
            _viewModel.Start();
            _viewModel.SettingsUpdated    += OnSettingsChanged;

            TranslateLabels();
            AttachEvents();
            UpdateView();
        }

        public override void OnStop()
        {
            // The handlers and the subscription are removed before the view model is stopped,
            // mirroring OnStart.
            DetachEvents();
            _viewModel.SettingsUpdated   -= OnSettingsChanged;
            _viewModel.Stop();

            base.OnStop();
        }

        #region Events

        private void OnSettingsChanged(object sender, System.EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateView);
        }

        /// <summary>
        /// The sub view follows the picked mode before the command runs, so the voice options
        /// appear or vanish at once rather than on the next SettingsUpdated. e.Data carries the
        /// picked value.
        /// </summary>
        private void OnAlertModeCheckedChange(object sender, EventArgs<AlertMode> e)
        {
            if (!_viewModel.Settings.IsValid)
            {
                // do not handle events when setting are updated
                return;
            }

            UpdateVoiceViewVisibility(e.Data);

            _viewModel.SetAlertModeCommand.Execute(e.Data);
        }

        /// <summary>
        /// Like the alert-mode handler, this sends the picked value straight to its command, and
        /// the IsValid check drops picks while the settings are not valid.
        /// </summary>
        private void OnVoiceAlertLevelCheckedChange(object sender, EventArgs<VoiceAlertLevel> e)
        {
            if (!_viewModel.Settings.IsValid)
            {
                // do not handle events when setting are updated
                return;
            }

            _viewModel.SetVoiceAlertLevelCommand.Execute(e.Data);
        }

        private void OnVoiceAlertLanguageCheckedChange(object sender, EventArgs<VoiceAlertLanguage> e)
        {
            if (!_viewModel.Settings.IsValid)
            {
                // do not handle events when setting are updated
                return;
            }

            _viewModel.SetVoiceAlertLanguageCommand.Execute(e.Data);
        }

        /// <summary>
        /// Only Beep and Voice change visibility. Beep sets Gone and Voice sets Visible, while any
        /// other AlertMode value leaves the sub view as it was.
        /// </summary>
        private void UpdateVoiceViewVisibility(AlertMode mode)
        {
            switch (mode)
            {
                case AlertMode .Beep:
                    _voiceSubView.Visibility = ViewStates.Gone;
                    break;
                case AlertMode.Voice:
                    _voiceSubView.Visibility = ViewStates.Visible;
                    break;
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Needs the three groups filled by OnCreateView. DetachEvents can remove these
        /// method-group handlers because delegates for the same method and target compare equal.
        /// </summary>
        private void AttachEvents()
        {
            _alertModeGroup         .CheckedEnumChange += OnAlertModeCheckedChange;
            _voiceAlertLevelGroup   .CheckedEnumChange += OnVoiceAlertLevelCheckedChange;
            _voiceAlertLanguageGroup.CheckedEnumChange += OnVoiceAlertLanguageCheckedChange;
        }

        private void DetachEvents()
        {
            _alertModeGroup         .CheckedEnumChange -= OnAlertModeCheckedChange;
            _voiceAlertLevelGroup   .CheckedEnumChange -= OnVoiceAlertLevelCheckedChange;
            _voiceAlertLanguageGroup.CheckedEnumChange -= OnVoiceAlertLanguageCheckedChange;
        }

        /// <summary>
        /// Every group is enabled only while Settings.IsValid, the voice sub view follows the
        /// stored AlertMode, and each group is then checked to its stored value. Handlers are
        /// already attached, so a check change raised here goes through the IsValid guard.
        /// </summary>
        private void UpdateView()
        {
            // enable / disable
            _alertModeGroup         .Enabled = _viewModel.Settings.IsValid;
            _voiceAlertLevelGroup   .Enabled = _viewModel.Settings.IsValid;
            _voiceAlertLanguageGroup.Enabled = _viewModel.Settings.IsValid;
            UpdateVoiceViewVisibility(_viewModel.Settings.AlertMode);

            // checked
            _alertModeGroup         .CheckEnum(_viewModel.Settings.AlertMode);
            _voiceAlertLevelGroup   .CheckEnum(_viewModel.Settings.VoiceAlertLevel);
            _voiceAlertLanguageGroup.CheckEnum(_viewModel.Settings.VoiceAlertLanguage);
        }
        #endregion

        #region Labels

        /// <summary>
        /// The host activity must be an ActivityBase, or the cast throws. The radio-button labels
        /// need the groups from OnCreateView and are set only when the fragment starts, not on each
        /// redraw.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.AccessoryConfiguration.Messages);

            TranslateAlertRadioGroups();

            Resource.Id.AlertTypeLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.AlertType);

            Resource.Id.VoiceAlertLevelLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.Title);

            Resource.Id.VoiceAlertLanguageLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Title);
        }

        /// <summary>
        /// Sets each option's text by its enum value: two alert modes, three alert levels and ten
        /// language options.
        /// </summary>
        private void TranslateAlertRadioGroups()
        {
            _alertModeGroup.SetButtonLabel(AlertMode.Beep,  _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.AlertMode.Beep));
            _alertModeGroup.SetButtonLabel(AlertMode.Voice, _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.AlertMode.Voice));

            _voiceAlertLevelGroup.SetButtonLabel(VoiceAlertLevel.Detailed,     _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.Detailed));
            _voiceAlertLevelGroup.SetButtonLabel(VoiceAlertLevel.Standard,     _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.Standard));
            _voiceAlertLevelGroup.SetButtonLabel(VoiceAlertLevel.WarningsOnly, _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLevel.WarningsOnly));

            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.Dutch,              _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Dutch));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.AmericanEnglish,    _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.AmericanEnglish));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.French,             _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.French));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.German,             _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.German));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.Italian,            _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Italian));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.Japanese,           _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Japanese));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.MandarinChinese,    _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.MandarinChinese));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.Polish,             _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.Polish));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.BrazilianPortuguese,_viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.BrazilianPortuguese));
            _voiceAlertLanguageGroup.SetButtonLabel(VoiceAlertLanguage.SpanishEuropean,    _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.VoiceAlertLanguage.SpanishEuropean));
        }
        #endregion
    }
}
