/*
 * Shows and edits how each streamer button dials: a radio group picks the dialing function and,
 * for speed dial, a number field. The buttons fixed at construction drive everything, because
 * per-button views and handlers are held in dictionaries keyed by StreamerButton and filled by
 * looping over that array. OnStart starts the view model, subscribes to its change events,
 * translates labels, attaches view handlers and redraws, and OnStop undoes this in reverse. User
 * picks go to the view model's commands, and any property or settings change from the view model
 * redraws every button through UpdateView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    public sealed class DialingOptionsFragment : Fragment
    {
        private readonly DialingOptionsViewModel _viewModel;

        private LinearLayout _focusSink;

        /// <summary>
        /// Filled in OnCreateView from AllButtonResources, one entry per button in _buttons; the
        /// handler dictionaries below are filled once in the constructor with the same keys.
        /// </summary>
        private readonly Dictionary <StreamerButton, DialingFunctionRadioGroup> _buttonRadioGroups;
        private readonly Dictionary<StreamerButton, ViewGroup                 > _speedDialLayouts;
        private readonly Dictionary<StreamerButton, EditText                  > _speedDialEditTexts;

        /// <summary>
        /// Handlers are created once and kept so DetachEvents can remove the same delegate
        /// instances that AttachEvents added; a fresh lambda would not unsubscribe.
        /// </summary>
        private readonly Dictionary<StreamerButton, EventHandler<EventArgs<DialingFunction>>> _checkedChangeEventHandlers;
        private readonly Dictionary<StreamerButton, EventHandler<TextView.EditorActionEventArgs>   > _editorActionEventHandlers;

        private readonly StreamerButton[] _buttons;
        private readonly int              _fragmentResource;

        #region Resources

        private struct ButtonResources
        {
            public int RadioGroup;
            public int SpeedDialLayout;
            public int SpeedDialEditText;
        }

        /// <summary>
        /// Maps each button to the view ids it owns. Every button passed to the constructor needs
        /// an entry here, or the dictionary lookups in OnCreateView throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<StreamerButton, ButtonResources> AllButtonResources = new Dictionary<StreamerButton, ButtonResources>
        {
            { StreamerButton.Call, new ButtonResources { RadioGroup = Resource.Id.DialingCallRadioGroup,     SpeedDialEditText = Resource.Id.DialingCallSpeedDialEditText,     SpeedDialLayout = Resource.Id.DialingCallSpeedDialLayout     } },
            { StreamerButton.End,  new ButtonResources { RadioGroup = Resource.Id.DialingFunctionRadioGroup, SpeedDialEditText = Resource.Id.DialingFunctionSpeedDialEditText, SpeedDialLayout = Resource.Id.DialingFunctionSpeedDialLayout } }
        };

        #endregion

        #region Construction

        /// <summary>
        /// Takes the buttons of the connected streamer; one with an End button gets the two-button
        /// layout. Android also uses this constructor to recreate the fragment after a restore.
        /// </summary>
        public DialingOptionsFragment()
            : this(CompositionRoot.Container.Resolve<AccessoryConfigurationViewModel>())
        {
        }

        /// <summary>
        /// The same SupportedButtons array picks the layout and the buttons. For example, { Call,
        /// End } selects DialingFunctionView and builds views and handlers for both buttons, while
        /// { Call } selects DialingCallView and only the Call entries are used.
        /// </summary>
        private DialingOptionsFragment(AccessoryConfigurationViewModel viewModel)
            : this(viewModel.SupportedButtons.Contains(StreamerButton.End) ? Resource.Layout.DialingFunctionView : Resource.Layout.DialingCallView,
                viewModel.SupportedButtons, viewModel.ButtonConfigurationViewModelFactory)
        {
        }

        /// <summary>
        /// fragmentResource must be a layout holding the AllButtonResources ids of every given
        /// button and a view with id sink. The factory is checked before any field is set, and the
        /// dialing view model is built for the same buttons array.
        /// </summary>
        public DialingOptionsFragment
        (
            int fragmentResource,
            StreamerButton[] buttons,
            IButtonConfigurationViewModelFactory viewModelFactory
        )
        {
            Guard.ArgumentNotNull(viewModelFactory, nameof(viewModelFactory));

            _fragmentResource = fragmentResource;
            _buttons          = Guard.ArgumentNotNull(buttons, nameof(buttons));
            _viewModel        = viewModelFactory.CreateDialingOptionsViewModel(buttons);

            _buttonRadioGroups    = new Dictionary<StreamerButton, DialingFunctionRadioGroup>();
            _speedDialLayouts     = new Dictionary<StreamerButton, ViewGroup>();
            _speedDialEditTexts   = new Dictionary<StreamerButton, EditText>();

            _checkedChangeEventHandlers = new Dictionary<StreamerButton, EventHandler<EventArgs<DialingFunction>>>();
            // Each handler closes over its own button, so the shared OnCheckedChange and
            // OnEditorAction know which button's views to read.
            ForEachButton(button => _checkedChangeEventHandlers[button] = (sender, args) => OnCheckedChange(button, sender, args));

            _editorActionEventHandlers = new Dictionary<StreamerButton, EventHandler<TextView.EditorActionEventArgs>>();
            ForEachButton(button => _editorActionEventHandlers[button] = (sender, args) => OnEditorAction(button, sender, args));
        }
        #endregion

        #region ViewController life cycle

        /// <summary>
        /// Runs before OnStart, which relies on these dictionaries and _focusSink being filled from
        /// the inflated layout.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // creates the view
            View view = inflater.Inflate(_fragmentResource, container, false);

            // button radio groups
            ForEachButton(button => _buttonRadioGroups[button] = view.FindViewById<DialingFunctionRadioGroup>(AllButtonResources[button].RadioGroup));

            // speed dial layouts
            ForEachButton(button => _speedDialLayouts[button] = view.FindViewById<ViewGroup>(AllButtonResources[button].SpeedDialLayout));

            // speed dial edit texts
            ForEachButton(button => _speedDialEditTexts[button] = view.FindViewById<EditText>(AllButtonResources[button].SpeedDialEditText));

            _focusSink = view.FindViewById<LinearLayout>(Resource.Id.sink);

            return view;
        }

        public override void OnStart ()
        {
            base.OnStart();
            
            // The view model is started before its events are subscribed and before UpdateView
            // reads its Settings. View handlers are attached before the first redraw, so a check
            // change raised while the groups are filled reaches OnCheckedChange and its IsValid
            // guard.
            _viewModel.Start();
            _viewModel.PropertyChanged   += OnPropertyChanged;
            _viewModel.SettingsUpdated   += OnSettingsUpdated;

            TranslateLabels();
            AttachEvents();
            UpdateView();
        }

        public override void OnStop ()
        {
            // Teardown mirrors OnStart in reverse: view handlers and view-model subscriptions are
            // removed before the view model is stopped.
            DetachEvents();
            _viewModel.PropertyChanged   -= OnPropertyChanged;
            _viewModel.SettingsUpdated   -= OnSettingsUpdated;
            _viewModel.Stop();

            base.OnStop();
        }

        #endregion

        #region Hepers

        private void AttachEvents ()
        {
            ForEachButton(button => _buttonRadioGroups[button].CheckedEnumChange += _checkedChangeEventHandlers[button]);
            ForEachButton(button => _speedDialEditTexts[button].EditorAction      += _editorActionEventHandlers[button]);
        }

        private void DetachEvents ()
        {
            ForEachButton(button => _buttonRadioGroups[button].CheckedEnumChange -= _checkedChangeEventHandlers[button]);
            ForEachButton(button => _speedDialEditTexts[button].EditorAction      -= _editorActionEventHandlers[button]);
        }

        /// <summary>
        /// Redraws every button from the view model. Groups are enabled only while
        /// Settings.IsValid, the checked function comes from ButtonFunction, labels are reapplied,
        /// and the speed-dial part then follows the newly checked value.
        /// </summary>
        private void UpdateView()
        {
            ForEachButton(button =>
            {
                _buttonRadioGroups[button].Enabled = _viewModel.Settings.IsValid;

                // radio groups
                _buttonRadioGroups[button].CheckEnum(_viewModel.ButtonFunction(button));

                // Labels are set on every refresh as well as the check, not only in
                // TranslateLabels.
                UpdateDialingFunctionButtons(_buttonRadioGroups[button]);

                // speed dial
                UpdateSpeedDial(button);
            });
        }

        private void UpdateDialingFunctionButtons(DialingFunctionRadioGroup dialingFunctionRadioGroup)
        {
            dialingFunctionRadioGroup.SetButtonLabel(DialingFunction.None,      _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.None));
            dialingFunctionRadioGroup.SetButtonLabel(DialingFunction.SpeedDial, _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.SpeedDial));
            dialingFunctionRadioGroup.SetButtonLabel(DialingFunction.Redial,    _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.Redial));
            dialingFunctionRadioGroup.SetButtonLabel(DialingFunction.VoiceDial, _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.VoiceDial));
        }

        /// <summary>
        /// Every button shows the single Settings.SpeedDialNumber. Visibility follows the group's
        /// currently checked value, so this must run after the group is checked. Example: switching
        /// Call from Redial to SpeedDial finds the layout Gone, so it shows the layout and focuses
        /// the field, and a later refresh finds it Visible and leaves focus alone. Switching away
        /// hides the keyboard first if the field had focus, then collapses the layout.
        /// </summary>
        private void UpdateSpeedDial(StreamerButton button)
        {
            _speedDialEditTexts[button].Enabled = _viewModel.Settings.IsValid;
            _speedDialEditTexts[button].Text    = _viewModel.Settings.SpeedDialNumber;

            if (_buttonRadioGroups[button].CheckedRadioButtonEnum != DialingFunction.SpeedDial)
            {
                if (_speedDialEditTexts[button].HasFocus)
                {
                    HideSoftInput(_speedDialEditTexts[button].WindowToken);
                }

                _speedDialLayouts[button].Visibility = ViewStates.Gone;
            }
            else
            {
                bool wasGone = _speedDialLayouts[button].Visibility == ViewStates.Gone;
                _speedDialLayouts[button].Visibility = ViewStates.Visible;

                // Request focus only if the layout was hidden
                if (wasGone)
                {
                    _speedDialEditTexts[button].RequestFocus();
                }
            }
        }

        /// <summary>
        /// Uses the host Activity, so the fragment must be attached when this runs.
        /// </summary>
        private void HideSoftInput(Android.OS.IBinder windowToken)
        {
            InputMethodManager manager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            manager.HideSoftInputFromWindow(windowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Moves focus to the sink view so the edited field loses focus after Done.
        /// </summary>
        private void ClearFocus()
        {
            _focusSink.RequestFocus();
        }

        /// <summary>
        /// Iterates the constructor's buttons array in order; every per-button setup, attach,
        /// detach and refresh goes through this loop.
        /// </summary>
        private void ForEachButton(Action<StreamerButton> action)
        {
            foreach (StreamerButton button in _buttons)
            {
                action(button);
            }
        }

        #endregion

        #region Labels

        /// <summary>
        /// The host activity must be an ActivityBase, or the cast throws. The Call labels are
        /// translated in every layout, and the Function labels only when DialingFunctionView was
        /// chosen.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.AccessoryConfiguration.DialingOptions);

            Resource.Id.DialingCallLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.MainButtonName);
            Resource.Id.DialingCallSpeedDialText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.LongPressInstruction);
            Resource.Id.DialingCallRadioGroupLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Select);

            if (_fragmentResource == Resource.Layout.DialingFunctionView)
            {
                Resource.Id.DialingFunctionLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.FunctionButtonName);
                Resource.Id.DialingFunctionSpeedDialText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.LongPressInstruction);
                Resource.Id.DialingFunctionRadioGroupLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Select);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Reads the checked value from the group itself rather than from args and sends it to this
        /// button's entry in SetButtonFunctionCommand. It then updates only this button's
        /// speed-dial part, so the number field shows or hides at once.
        /// </summary>
        private void OnCheckedChange(StreamerButton button, object sender, EventArgs<DialingFunction> args)
        {
            if (!_viewModel.Settings.IsValid)
            {
                // do not handle events when setting are updated
                return;
            }

            _viewModel.SetButtonFunctionCommand[button].Execute(_buttonRadioGroups[button].CheckedRadioButtonEnum);

            UpdateSpeedDial(button);
        }

        /// <summary>
        /// Only the Done action commits the typed number; other editor actions leave the view model
        /// unchanged. After saving, the keyboard is hidden and focus moves to the sink.
        /// </summary>
        private void OnEditorAction(StreamerButton button, object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Done)
            {
                _viewModel.SetSpeedDialNumberCommand.Execute(_speedDialEditTexts[button].Text);

                HideSoftInput(_speedDialEditTexts[button].WindowToken);
                ClearFocus();
            }
        }

        /// <summary>
        /// Both view-model events trigger the same full redraw, passed through
        /// RunOnUIThreadIfAttached because UpdateView touches views.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateView);
        }

        private void OnSettingsUpdated(object sender, System.EventArgs args)
        {
            this.RunOnUIThreadIfAttached(UpdateView);
        }
        #endregion
    }
}
