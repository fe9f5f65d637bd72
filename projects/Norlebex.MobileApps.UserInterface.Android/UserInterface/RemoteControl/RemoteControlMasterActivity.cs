/*
 * Hosts the remote control screen, which is built from fragments in three containers: a streaming
 * bar, the main remote control (standard, advanced or CROS) and an advanced selection area. Each
 * fragment is created once per activity and swapped in through SetFragmentInContainer. On every
 * start the activity picks standard or advanced mode from the view model, shows or hides the
 * streaming bar from HasActiveOrPausedProgram, and subscribes to property changes to keep the bar
 * in step. The public switch methods marshal their work to the UI thread.
 */
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.RemoteControl.Advanced;
using Norlebex.MobileApps.UserInterface.RemoteControl.Standard;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
	[Activity(Theme = "@style/RemoteControlTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class RemoteControlMasterActivity : ActivityBase
	{
		const int StreamingBarFragmentContainerId = Resource.Id.streamingBarFragmentContainer;
		const int RemoteControlFragmentContainerId = Resource.Id.remoteControlFragmentContainer;
		const int RemoteControlAdvancedSelectionFragmentContainerId = Resource.Id.remoteControlAdvancedSelectionFragmentContainer;

		private DemoOverlayViewBase _demoOverlayView;
		private ViewGroup _streamingBarFragmentContainer;
		private readonly RemoteControlMasterViewModel _viewModel = CompositionRoot.Container.Resolve<RemoteControlMasterViewModel>();
		private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();

		/// <summary>
		/// These fragment instances live as long as the activity and are reused on every switch,
		/// which lets SetFragmentInContainer compare them by reference.
		/// </summary>
		private readonly StreamingBarFragment _streamingBarFragment = new StreamingBarFragment();
		private readonly RemoteControlAdvancedSelectionFragment _remoteControlAdvancedSelectionFragment = new RemoteControlAdvancedSelectionFragment();
		private readonly RemoteControlAdvancedFragment _remoteControlAdvancedFragment = new RemoteControlAdvancedFragment();
		private readonly RemoteControlStandardFragment _remoteControlStandardFragment = new RemoteControlStandardFragment();
		private readonly RemoteControlCrosFragment _remoteControlCrosFragment = new RemoteControlCrosFragment();

		public void SwitchToAdvancedFragment()
		{
			// RunOnUiThread lets this be called from any thread, because fragment transactions are
			// run on the main thread.
			RunOnUiThread(() => SetFragmentInContainer(RemoteControlFragmentContainerId, _remoteControlAdvancedFragment));
		}

		public void SwitchToCrosFragment()
		{
			RunOnUiThread(() => SetFragmentInContainer(RemoteControlFragmentContainerId, _remoteControlCrosFragment));
		}
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			_demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.RemoteControlMasterDemoOverlay);
			SetContentView(_demoOverlayView);

			_streamingBarFragmentContainer = FindViewById<ViewGroup>(StreamingBarFragmentContainerId);
			// The streaming bar fragment is placed once at creation; afterwards only its
			// container's visibility changes.
			SetFragmentInContainer(StreamingBarFragmentContainerId, _streamingBarFragment);
		}

		protected override void OnStart()
		{
			base.OnStart();

			_viewModel.Start();
			_demoOverlayView.Start();

			RegisterEvents();
			InitializeView();
		}

		protected override void OnStop()
		{
			base.OnStop();

			UnregisterEvents();
			_demoOverlayView.Stop();
			_viewModel.Stop();
		}

		private void InitializeView()
		{
			SetActivityTitleTranslation(MobileApps.Localization.LocalizationKeys.RemoteControlStandard.Title);
			UpdateRemoteControlFragments();
			UpdateStreamingBarVisibility();

			// Committed transactions normally run later on the main loop; this applies them
			// immediately so the fragments are in place when start completes.
			FragmentManager.ExecutePendingTransactions();
		}

		private void UpdateRemoteControlFragments()
		{
			// In standard mode the selection fragment is removed; in advanced mode both the
			// advanced fragment and the selection fragment are placed.
			if (!_viewModel.IsAdvancedModeSelected)
			{
				SetFragmentInContainer(RemoteControlFragmentContainerId, _remoteControlStandardFragment);
				RemoveFragment(_remoteControlAdvancedSelectionFragment);
			}
			else
			{
				SetFragmentInContainer(RemoteControlFragmentContainerId, _remoteControlAdvancedFragment);
				SetFragmentInContainer(RemoteControlAdvancedSelectionFragmentContainerId, _remoteControlAdvancedSelectionFragment);
			}
		}

		/// <summary>
		/// Adds the fragment when the container is empty, replaces the fragment already there when
		/// it is a different instance, and does nothing when the same instance is already shown.
		/// Example: calling SwitchToCrosFragment twice commits one Replace, then nothing.
		/// </summary>
		private void SetFragmentInContainer(int fragmentContainerId, Fragment fragment)
		{
			var currentFragment = FragmentManager.FindFragmentById(fragmentContainerId);

			if (currentFragment == null)
			{
				FragmentManager.BeginTransaction().Add(fragmentContainerId, fragment).Commit();
			}
			else if (fragment != currentFragment)
			{
				FragmentManager.BeginTransaction().Replace(fragmentContainerId, fragment).Commit();
			}
		}

		private void RemoveFragment(Fragment fragment)
		{
			FragmentManager.BeginTransaction().Remove(fragment).Commit();
		}

		private void OnStreamingProgramSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// View changes are marshaled to the UI thread before the property name is checked.
			RunOnUiThread(() =>
			{
				// nameof gives "HasActiveOrPausedProgram", which is compared with the changed
				// property's name; changes to any other property are ignored.
				if (e.PropertyName == nameof(_viewModel.StreamingProgramSettings.HasActiveOrPausedProgram))
				{
					UpdateStreamingBarVisibility();
				}
			});
		}

		private void UpdateStreamingBarVisibility()
		{
			// Gone removes the bar's container from layout, so the space it used is given back to
			// the other containers.
			_streamingBarFragmentContainer.Visibility = _viewModel.StreamingProgramSettings.HasActiveOrPausedProgram ? ViewStates.Visible : ViewStates.Gone;
		}

		private void RegisterEvents()
		{
			// Subscribed in OnStart and removed in OnStop, so the handler is attached only while
			// the activity is started.
			_viewModel.StreamingProgramSettings.PropertyChanged += OnStreamingProgramSettingsPropertyChanged;
		}

		private void UnregisterEvents()
		{
			_viewModel.StreamingProgramSettings.PropertyChanged -= OnStreamingProgramSettingsPropertyChanged;
		}
	}
}
