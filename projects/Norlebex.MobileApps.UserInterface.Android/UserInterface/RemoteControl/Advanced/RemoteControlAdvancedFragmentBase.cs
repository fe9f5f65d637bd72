/*
 * Base for the advanced remote-control fragments. It requires a non-null view model, enables the
 * options menu once the activity is created, inflates the remote-control menu and titles its
 * settings and program-selection items from the view model's translation manager. Choosing either
 * of those items starts the matching activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection;
using Norlebex.MobileApps.UserInterface.Settings;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.Advanced
{
    public abstract class RemoteControlAdvancedFragmentBase : Android.App.Fragment
    {
        //
        // Member variables
        //

        private readonly RemoteControlViewModelBase _viewModel;


        //
        // Constructor
        //

        protected RemoteControlAdvancedFragmentBase(RemoteControlViewModelBase viewModel)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, "viewModel");
        }


        //
        // Public methods
        //

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            SetHasOptionsMenu(true);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater menuInflater)
        {
            // The items are translated after inflating because FindItem can only find items that
            // are already in the menu.
            menuInflater.Inflate(Resource.Menu.RemoteControlMenu, menu);
            TranslateMenuItems(menu);
            base.OnCreateOptionsMenu(menu, menuInflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returning true marks the item as handled. Any item not matched here falls through to
            // the base implementation.
            if (item.ItemId == Resource.Id.RemoteControlMenuItemSettings)
            {
                Activity.StartActivity(typeof(SettingsActivity));
                return true;
            }

            if (item.ItemId == Resource.Id.RemoteControlMenuItemDynamicProgramSelection)
            {
                Activity.StartActivity(typeof(ProgramSelectionActivity));
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        //
        // Private methods
        //

        private void TranslateMenuItems(IMenu menu)
        {
            // FindItem's result is used directly, so the menu resource must contain both item ids.
            var settingsMenuItem = menu.FindItem(Resource.Id.RemoteControlMenuItemSettings);
            settingsMenuItem.SetTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.Settings.Title));

            var dynamicProgramsMenuItem = menu.FindItem(Resource.Id.RemoteControlMenuItemDynamicProgramSelection);
            dynamicProgramsMenuItem.SetTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.RemoteControlAdvanced.Programs));
        }
    }
}
