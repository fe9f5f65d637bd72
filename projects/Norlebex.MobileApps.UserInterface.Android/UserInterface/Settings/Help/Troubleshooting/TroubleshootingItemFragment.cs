/*
 * Builds the screen for one troubleshooting problem on every start. It reads the index from the
 * launching intent, picks that descriptor from the troubleshooting view model's list, and
 * translates the descriptor's title, problem text and solution text through the item view model.
 * The title goes to the view model before Start, to the activity title and to the title text view.
 * The two texts go into a new TroubleshootingItem control.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting
{
    /// <summary>
    /// One troubleshooting problem: its title, description and solution. The title names the analytics screen.
    /// </summary>
    public sealed class TroubleshootingItemFragment : Fragment
    {
        private readonly TroubleshootingItemViewModel _viewModel = CompositionRoot.Container.Resolve<TroubleshootingItemViewModel>();
        private readonly TroubleshootingViewModel _troubleshootingViewModel = CompositionRoot.Container.Resolve<TroubleshootingViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.Settings_Help_TroubleshootingItem, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Without the extra the index is 0, the first problem. An index at or past the end of
            // the list makes ElementAt throw.
            var index = Activity.Intent.GetIntExtra(TroubleshootingItemActivity.ItemIndexExtra, 0);
            var descriptor = _troubleshootingViewModel.TroubleshootingItemDescriptors.ElementAt(index);
            var title = _viewModel.TranslationManager.Translate(descriptor.GetProblemTitleKey());

            _viewModel.SetTroubleshootingItemTitle(title);
            _viewModel.Start();

            Activity.Title = title;
            View.FindViewById<TextView>(Resource.Id.TroubleshootingItem_Title).Text = title;

            var itemContainer = View.FindViewById<ViewGroup>(Resource.Id.TroubleshootingItem_Container);
            // Cleared first because OnStart runs again on each restart; without this, a second
            // item control would be added.
            itemContainer.RemoveAllViews();
            itemContainer.AddView(new TroubleshootingItem(Activity,
                _viewModel.TranslationManager.Translate(descriptor.GetProblemDescriptionKey()),
                _viewModel.TranslationManager.Translate(descriptor.GetSolutionDescriptionKey())));
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
        }
    }
}
