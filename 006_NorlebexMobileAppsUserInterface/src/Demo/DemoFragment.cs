/*
 * Hosts the demo-mode bar. It resolves its view model from the container when constructed,
 * inflates the DemoBar layout, and sets the label text from the translation manager every time the
 * fragment starts.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Demo
{
    /// <summary>
    /// Shows a bar with information about the demo mode.
    /// </summary>
    public sealed class DemoFragment : FragmentBase
    {
        private readonly DemoBarViewModel _viewModel;

        public DemoFragment()
        {
            _viewModel = CompositionRoot.Container.Resolve<DemoBarViewModel>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.DemoBar, container, false);
        }

        public override void OnStart()
        {
            // The label is refreshed on every start, not only when the view is created. It uses
            // the typed Activity from FragmentBase, which throws if the host is not an
            // ActionBarActivityBase.
            UpdateDemoBarLabel();
            base.OnStart();
        }

        private void UpdateDemoBarLabel()
        {
            Resource.Id.demo_bar_label
                    .TranslateViewText<TextView>(Activity, _viewModel.TranslationManager, Norlebex.MobileApps.Localization.LocalizationKeys.DemoBar.Message);
        }
    }
}
