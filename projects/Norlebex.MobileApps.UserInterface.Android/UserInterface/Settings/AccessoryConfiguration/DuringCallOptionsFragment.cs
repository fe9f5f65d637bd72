/*
 * Shows one radio group per streamer button for choosing what that button does during a call, and
 * writes each choice back through a DuringCallOptionsViewModel. The constructors pick the layout
 * and button list, create the view model and build one change handler per button. OnCreateView
 * finds each button's radio group. OnStart starts the view model, translates the labels, hooks up
 * the groups and fills them, and OnStop undoes these steps in reverse. View-model events repaint
 * every group through UpdateView, while a user's choice flows from CheckedEnumChange to
 * OnCheckedChange and into that button's SetButtonFunctionCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Extensions;

using AndroidApp = Android.App;
using AndroidOS = Android.OS;
using AndroidViews = Android.Views;
using AndroidWidget = Android.Widget;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    public sealed class DuringCallOptionsFragment : AndroidApp.Fragment
    {
        /// <summary>
        /// Takes the buttons of the connected streamer; one with a function button gets the
        /// two-button layout. Android also uses this constructor to recreate the fragment after a
        /// restore.
        /// </summary>
        public DuringCallOptionsFragment()
            : this(CompositionRoot.Container.Resolve<AccessoryConfigurationViewModel>())
        {
        }

        /// <summary>
        /// For example, SupportedButtons {Main, Function} selects the two-button layout, while
        /// {Main} alone selects DuringCallMainOptionsView. Both paths pass the full
        /// SupportedButtons array on.
        /// </summary>
        private DuringCallOptionsFragment(AccessoryConfigurationViewModel viewModel)
            : this(viewModel.SupportedButtons.Contains(StreamerButton.Function) ? Resource.Layout.accessoryconfigurationservices_duringcalloptions : Resource.Layout.DuringCallMainOptionsView,
                viewModel.SupportedButtons, viewModel.ButtonConfigurationViewModelFactory)
        {
        }

        /// <summary>
        /// Every button passed in must be Main or Function. OnCreateView looks each one up in
        /// AllButtonResources, and that dictionary throws KeyNotFoundException for any other key.
        /// </summary>
        public DuringCallOptionsFragment(int fragmentResource, StreamerButton[] buttons, IButtonConfigurationViewModelFactory viewModelFactory)
        {
            Guard.ArgumentNotNull(viewModelFactory, nameof (viewModelFactory));

            _fragmentResource = fragmentResource;
            _buttons = Guard.ArgumentNotNull(buttons, nameof (buttons));
            // The view model is created only after buttons has passed its null check on the line
            // above.
            _viewModel = viewModelFactory.CreateDuringCallOptionsViewModel(buttons);
            _buttonRadioGroups = new Dictionary<StreamerButton, DuringCallFunctionRadioGroup>();
            _checkedChangeEventHandlers = new Dictionary<StreamerButton, EventHandler<EventArgs<DuringCallFunction>>>();

            // One handler per button is created here and kept. AttachEvents and DetachEvents
            // therefore add and remove the very same delegate; a new lambda in DetachEvents would
            // unsubscribe nothing.
            ForEachButton(button =>
            {
                _checkedChangeEventHandlers[button] = (sender, args) => OnCheckedChange(button, sender, args);
            });
        }

        public override AndroidViews.View OnCreateView (AndroidViews.LayoutInflater inflater, AndroidViews.ViewGroup container, AndroidOS.Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment framework adds the returned view to the
            // container itself.
            var view = inflater.Inflate(_fragmentResource, container, false);

            ForEachButton(button =>
            {
                // This has to run before OnStart, which indexes _buttonRadioGroups for every
                // button. The fragment lifecycle calls OnCreateView first.
                _buttonRadioGroups[button] = view.FindViewById<DuringCallFunctionRadioGroup>(AllButtonResources[button].RadioGroup);
            });

            return view;
        }

        public override void OnStart ()
        {
            base.OnStart();

            // The view model is started before its events are subscribed and before UpdateView
            // reads Settings and ButtonFunction.
            _viewModel.Start();
            _viewModel.PropertyChanged += OnPropertyChanged;
            _viewModel.SettingsUpdated += OnSettingsUpdated;

            TranslateLabels();

            AttachEvents();
            UpdateView();
        }

        public override void OnStop ()
        {
            // Mirrors OnStart in reverse order. The radio groups are detached first, so no user
            // change reaches the view model after it stops.
            DetachEvents();

            _viewModel.PropertyChanged -= OnPropertyChanged;
            _viewModel.SettingsUpdated -= OnSettingsUpdated;

            _viewModel.Stop();

            base.OnStop();
        }

        private void AttachEvents ()
        {
            ForEachButton(button =>
            {
                _buttonRadioGroups[button].CheckedEnumChange += _checkedChangeEventHandlers[button];
            });
        }

        private void DetachEvents ()
        {
            ForEachButton(button =>
            {
                _buttonRadioGroups[button].CheckedEnumChange -= _checkedChangeEventHandlers[button];
            });
        }

        private void UpdateDialingFunctionButtons (DuringCallFunctionRadioGroup duringCallFunctionRadioGroup)
        {
            duringCallFunctionRadioGroup.SetButtonLabel(DuringCallFunction.None,
                _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.None));
            duringCallFunctionRadioGroup.SetButtonLabel(DuringCallFunction.Hold,
                _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.Hold));
            duringCallFunctionRadioGroup.SetButtonLabel(DuringCallFunction.Transfer,
                _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConfiguration.ButtonFunction.Transfer));
        }

        private void UpdateView ()
        {
            ForEachButton(button =>
            {
                // Groups are disabled while Settings is not valid, and OnCheckedChange also
                // ignores changes in that state. The labels are set again on every refresh.
                _buttonRadioGroups[button].Enabled = _viewModel.Settings.IsValid;
                _buttonRadioGroups[button].CheckEnum(_viewModel.ButtonFunction(button));
                UpdateDialingFunctionButtons(_buttonRadioGroups[button]);
            });
        }

        private void ForEachButton (Action<StreamerButton> action)
        {
            foreach (var button in _buttons)
            {
                action(button);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the hosting activity derives from
        /// ActivityBase.
        /// </summary>
        private void TranslateLabels ()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.AccessoryConfiguration.DuringCallOptions);
            Resource.Id.MainButtonName.TranslateViewText<AndroidWidget.TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.MainButtonName);
            Resource.Id.LongPressMainInstruction.TranslateViewText<AndroidWidget.TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.LongPressInstruction);
            Resource.Id.MainSelect.TranslateViewText<AndroidWidget.TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Select);

            // The function-button labels exist only in the two-button layout, so they are
            // translated only when that layout was inflated.
            if (_fragmentResource == Resource.Layout.accessoryconfigurationservices_duringcalloptions)
            {
                Resource.Id.FunctionButtonName.TranslateViewText<AndroidWidget.TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.FunctionButtonName);
                Resource.Id.LongPressFunctionInstruction.TranslateViewText<AndroidWidget.TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.LongPressInstruction);
                Resource.Id.FunctionSelect.TranslateViewText<AndroidWidget.TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.ButtonFunction.Select);
            }
        }

        private void OnCheckedChange (StreamerButton button, object sender, EventArgs<DuringCallFunction> args)
        {
            if (!_viewModel.Settings.IsValid)
            {
                return;
            }

            // The command receives the value currently checked in the group, read from the group
            // rather than from args.
            _viewModel.SetButtonFunctionCommand[button].Execute(_buttonRadioGroups[button].CheckedRadioButtonEnum);
        }

        private void OnPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change repaints all buttons, whichever property changed.
            this.RunOnUIThreadIfAttached(UpdateView);
        }

        private void OnSettingsUpdated (object sender, System.EventArgs args)
        {
            this.RunOnUIThreadIfAttached(UpdateView);
        }

        private struct ButtonResources
        {
            public int RadioGroup;
        }

        static DuringCallOptionsFragment ()
        {
            // Maps each button to the id of its radio group in the layouts. Only Main and Function
            // have entries.
            AllButtonResources = new Dictionary<StreamerButton, ButtonResources>
            {
                { StreamerButton.Main, new ButtonResources { RadioGroup = Resource.Id.MainDuringCallFunctionRadioGroup } },
                { StreamerButton.Function, new ButtonResources { RadioGroup = Resource.Id.FunctionDuringCallFunctionRadioGroup } }
            };
        }

        private readonly DuringCallOptionsViewModel _viewModel;
        private readonly Dictionary<StreamerButton, DuringCallFunctionRadioGroup> _buttonRadioGroups;
        private readonly Dictionary<StreamerButton, EventHandler<EventArgs<DuringCallFunction>>> _checkedChangeEventHandlers;
        private readonly StreamerButton[] _buttons;
        private readonly int _fragmentResource;

        private static readonly Dictionary<StreamerButton, ButtonResources> AllButtonResources;
    }
}
