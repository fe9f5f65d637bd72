/*
 * Shows a list of troubleshooting entries, each pairing a translated problem text with a
 * translated solution text. The descriptors come in through the constructor and are walked again
 * on every OnStart, which clears the item layout and adds one TroubleshootingItem view per
 * descriptor, in enumeration order. The view model is resolved from the composition container when
 * the fragment is constructed and is started and stopped with the fragment. Its translation
 * manager turns each descriptor's keys into the displayed text.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting;

namespace Norlebex.MobileApps.UserInterface.Help.Troubleshooting
{
    public sealed class TroubleshootingSectionFragment : FragmentBase
    {
        private readonly IEnumerable<ITroubleshootingItemDescriptor> _troubleshootingItemDescriptors;
        private LinearLayout _itemLayout;
        private readonly TroubleshootingSectionViewModel _viewModel = CompositionRoot.Container.Resolve<TroubleshootingSectionViewModel>();

        public TroubleshootingSectionFragment(IEnumerable<ITroubleshootingItemDescriptor> troubleshootingItemDescriptors)
        {
            // A null descriptor sequence is rejected here, at construction, rather than later when
            // the items are built in OnStart.
            _troubleshootingItemDescriptors = Guard.ArgumentNotNull(troubleshootingItemDescriptors, "troubleshootingItemDescriptors");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _itemLayout = null;
            return inflater.Inflate(Resource.Layout.troubleshooting_section, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();
            _viewModel.Start();
            // This runs on every start, so the items of an earlier start are removed first.
            ItemLayout.RemoveAllViews();
            InitializeTroubleshootingItems();
        }

        public override void OnStop()
        {
            base.OnStop();
            _viewModel.Stop();
        }

        private void InitializeTroubleshootingItems()
        {
            foreach (var troubleshootingItem in _troubleshootingItemDescriptors)
            {
                // Keys are translated on each start, so the texts are whatever the translation
                // manager returns at that time.
                var problemDescription = _viewModel.TranslationManager.Translate(troubleshootingItem.GetProblemDescriptionKey());
                var solutionDescription = _viewModel.TranslationManager.Translate(troubleshootingItem.GetSolutionDescriptionKey());
                var itemView = new TroubleshootingItem(Activity, problemDescription, solutionDescription);

                // -1 and -2 are the Android layout parameter values for match parent and wrap
                // content, so each item spans the layout's width and is as tall as its text.
                ItemLayout.AddView(itemView, -1, -2);
            }
        }

        public LinearLayout ItemLayout
        {
            get
            {
                // The lookup is cached on first use and reset in OnCreateView, so after the view
                // is recreated it points at the layout of the new view.
                return _itemLayout ?? (_itemLayout = View.FindViewById<LinearLayout>(Resource.Id.itemLayout));
            }
        }
    }
}
