/*
 * Language picker showing the view model's available cultures in a single-choice ListView,
 * preselected from the view model's selected index. Tapping a row only moves the check. Done
 * executes SetApplicationLanguageCommand with the checked culture and returns to
 * RemoteControlMasterActivity, while Cancel just finishes the activity. On every OnStart, after
 * the view model starts, the adapter and selection are rebuilt and the item-click handler is
 * attached; OnStop removes it.
 */
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Localization;
using Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language.Adapters;
using Norlebex.MobileApps.UserInterface.RemoteControl;
using Norlebex.MobileApps.Localization;
using System.Linq;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language
{
    public class LanguageSettingsFragment : Fragment
    {
        private ListView _languageListView;
        private LanguageArrayAdapter _languageArrayAdapter;

        private readonly LanguageSettingsViewModel _viewModel = CompositionRoot.Container.Resolve<LanguageSettingsViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Settings_AppSettings_Language, container, false);

            _languageListView = view.FindViewById<ListView>(Resource.Id.AppSettings_Language_ListView);

            // Without this call the fragment does not receive OnCreateOptionsMenu, and the Cancel
            // and Done items never appear.
            SetHasOptionsMenu(true);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            _viewModel.Start();

            TranslateLabels();
            // The adapter is set before the selection because SetItemChecked needs the items in
            // place. Rebuilding both on every start also drops an unconfirmed check, so the
            // selection goes back to the view model's index.
            InitializeLanguageView();
            InitializeLanguageSelection();
            RegisterEvents();
        }

        public override void OnStop()
        {
            // The view model is stopped and the click handler removed before base.OnStop runs.
            _viewModel.Stop();

            UnregisterEvents();

            base.OnStop();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater menuInflater)
        {
            menuInflater.Inflate(Resource.Menu.LanguageSettings, menu);
            base.OnCreateOptionsMenu(menu, menuInflater);
            // Titles are replaced after inflation, so the menu shows translated Cancel and Done
            // text instead of the resource titles.
            TranslateMenuItems(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.LanguageSettings_MenuCancelButton)
            {
                Activity.Finish();
                return true;
            }
            if (item.ItemId == Resource.Id.LanguageSettings_MenuDoneButton)
            {
                // The language is applied before navigating away, while this fragment's list and
                // adapter are still in place.
                UpdateApplicationLanguage();
                PopToRootActivity();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void InitializeLanguageView()
        {
            _languageArrayAdapter = new LanguageArrayAdapter(Activity, _viewModel.LanguageSettings.AvailableLanguages.ToList());
            _languageListView.Adapter = _languageArrayAdapter;
            _languageListView.ChoiceMode = ChoiceMode.Single;
        }

        private void InitializeLanguageSelection()
        {
            int selectedLanguageIndex = _viewModel.GetSelectedLanguageIndex();
            _languageListView.SetItemChecked(selectedLanguageIndex, true);
        }

        private void UpdateApplicationLanguage()
        {
            // The checked position was last set either by InitializeLanguageSelection or by a row
            // click, and it indexes the same list the adapter was built from.
            int selectedLanguageIndex = _languageListView.CheckedItemPosition;
            var cultureInfo = _languageArrayAdapter.GetItem(selectedLanguageIndex);
            _viewModel.SetApplicationLanguageCommand.Execute(cultureInfo);
        }

        private void PopToRootActivity()
        {
            var intent = new Intent(Activity, typeof(RemoteControlMasterActivity));
            // If a RemoteControlMasterActivity is already in the task, ClearTop closes every
            // activity above it, this one included.
            intent.SetFlags(ActivityFlags.ClearTop);
            Activity.StartActivity(intent);
        }

        private void RegisterEvents()
        {
            _languageListView.ItemClick += OnLanguageViewItemClick;
        }

        private void UnregisterEvents()
        {
            _languageListView.ItemClick -= OnLanguageViewItemClick;
        }

        private void OnLanguageViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Checks the tapped row, then notifies the adapter so the visible rows are redrawn
            // with the new check state.
            _languageListView.SetItemChecked(e.Position, true);
            _languageArrayAdapter.NotifyDataSetChanged();
        }

        private void TranslateMenuItems(IMenu menu)
        {
            var menuCancel = menu.FindItem(Resource.Id.LanguageSettings_MenuCancelButton);
            var menuCancelText = _viewModel.TranslationManager.TranslateEnum(BasicWord.Cancel);
            menuCancel.SetTitle(menuCancelText);

            var menuDone = menu.FindItem(Resource.Id.LanguageSettings_MenuDoneButton);
            var menuDoneText = _viewModel.TranslationManager.TranslateEnum(BasicWord.Done);
            menuDone.SetTitle(menuDoneText);
        }

        private void TranslateLabels()
        {
            Resource.Id.AppSettings_Language_HeaderTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AppSettings.Language);
        }
    }
}
