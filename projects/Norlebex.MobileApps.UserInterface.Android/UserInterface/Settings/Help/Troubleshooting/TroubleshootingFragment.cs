/*
 * Lists the troubleshooting problems and opens the chosen one in its own screen. OnStart starts
 * the view model, rebuilds the list adapter from the translated problem titles and attaches the
 * click handler; OnStop detaches it and stops the view model. A tap sends only the row position,
 * so the item screen must read the descriptors in the same order.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting
{
    /// <summary>
    /// Lists the troubleshooting problems by title; a tap opens the problem with its solution.
    /// </summary>
    public sealed class TroubleshootingFragment : Fragment
    {
        private ListView _problemList;

        private readonly TroubleshootingViewModel _viewModel = CompositionRoot.Container.Resolve<TroubleshootingViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Settings_Help_Troubleshooting, container, false);
            _problemList = view.FindViewById<ListView>(Resource.Id.Troubleshooting_ProblemList);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            _viewModel.Start();
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Troubleshooting.Title);

            // Titles are translated on each start, so the list follows the current language.
            var titles = _viewModel.TroubleshootingItemDescriptors
                .Select(descriptor => _viewModel.TranslationManager.Translate(descriptor.GetProblemTitleKey())).ToList();
            // A new adapter is built on each start. Row n shows the title of the n-th descriptor;
            // for example, row 2 shows the third descriptor's title.
            _problemList.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.Settings_Help_TroubleshootingListItem, titles);
            _problemList.ItemClick += OnProblemListItemClick;
        }

        public override void OnStop()
        {
            base.OnStop();

            // Removed before stopping so that the next OnStart, which adds the handler again,
            // leaves just one.
            _problemList.ItemClick -= OnProblemListItemClick;
            _viewModel.Stop();
        }

        private void OnProblemListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var intent = new Intent(Activity, typeof(TroubleshootingItemActivity));
            // e.Position is the row index. It equals the descriptor index because the titles kept
            // the descriptors' order.
            intent.PutExtra(TroubleshootingItemActivity.ItemIndexExtra, e.Position);
            Activity.StartActivity(intent);
        }
    }
}
