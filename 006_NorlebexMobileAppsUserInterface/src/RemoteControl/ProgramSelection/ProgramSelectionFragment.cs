/*
 * Hosts the program selection screen: it inflates its layout, places a toggle program list and a
 * streaming program list as child fragments, and shows the streaming header only while streaming
 * programs are available. Both view models are resolved from the composition root when the
 * fragment object is constructed. The toggle view model goes only to its child fragment, while the
 * streaming one also drives the header and supplies the translation manager for the titles. The
 * header follows the streaming collection's change events between OnStart and OnStop, and it is
 * also refreshed on each start and resume so changes made while stopped are picked up.
 */
using System.Collections.Specialized;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;
using FragmentBase = Norlebex.MobileApps.UserInterface.Common.FragmentBase;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection
{
    public sealed class ProgramSelectionFragment : FragmentBase
    {
        private LinearLayout _streamingProgramsHeader;
        /// <summary>
        /// These are resolved by field initializers, so CompositionRoot.Container must be able to
        /// resolve both types whenever a ProgramSelectionFragment object is created, including when
        /// the system recreates the fragment.
        /// </summary>
        private readonly IProgramSelectionViewModel<IToggleProgramDescriptor> _toggleProgramSelectionViewModel = CompositionRoot.Container.Resolve<IProgramSelectionViewModel<IToggleProgramDescriptor>>();
        private readonly IProgramSelectionViewModel<IStreamingProgramDescriptor> _streamingProgramSelectionViewModel = CompositionRoot.Container.Resolve<IProgramSelectionViewModel<IStreamingProgramDescriptor>>();
        public LinearLayout StreamingProgramsHeader
        {
            // Reads View, so this getter must not be used before OnCreateView has returned a view;
            // the cached reference is cleared whenever a new view is created.
            get { return _streamingProgramsHeader ?? (_streamingProgramsHeader = View.FindViewById<LinearLayout>(2131493028)); }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With attachToRoot false, the inflated view is only returned here and the framework
            // adds it to container itself.
            var view = inflater.Inflate(2130903087, container, attachToRoot: false);
            _streamingProgramsHeader = null;
            // This runs before the view is returned. The transactions are only committed here and
            // run later, by which time the child containers exist inside the returned view.
            InitializeFragments();
            return view;
        }

        public override void OnStart()
        {
            // Subscribing before the first refresh means a change that arrives in between still
            // triggers an update. OnStop removes the handler, so the collection keeps no reference
            // to this fragment while it is stopped.
            RegisterEvents();
            base.OnStart();
            UpdateLabels();
            UpdateStreamingProgramsHeaderVisibility();
        }

        public override void OnStop()
        {
            UnregisterEvents();
            base.OnStop();
        }

        public override void OnResume()
        {
            UpdateStreamingProgramsHeaderVisibility();
            base.OnResume();
        }

        private void InitializeFragments()
        {
            var toggleProgramSelectionFragment = ChildFragmentManager.FindFragmentById(2131493027);

            // A child is added only when none is found. After the view is recreated, the child
            // fragment manager may already hold restored children, and adding another would put a
            // second list into the same container.
            if (toggleProgramSelectionFragment == null)
            {
                ChildFragmentManager.BeginTransaction()
                    .Add(2131493027, new ToggleProgramSelectionFragment(_toggleProgramSelectionViewModel))
                    .Commit();
            }

            var streamingProgramSelectionFragment = ChildFragmentManager.FindFragmentById(2131493030);

            if (streamingProgramSelectionFragment == null)
            {
                ChildFragmentManager.BeginTransaction()
                    .Add(2131493030, new StreamingProgramSelectionFragment(_streamingProgramSelectionViewModel))
                    .Commit();
            }
        }

        private void OnStreamingProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The update is posted with RunOnUiThread so the header view is changed on the UI
            // thread, whichever thread raises the collection event.
            Activity.RunOnUiThread(UpdateStreamingProgramsHeaderVisibility);
        }

        private void UpdateStreamingProgramsHeaderVisibility()
        {
            // An empty collection makes Any false and hides the header. Invisible, unlike Gone,
            // keeps the header's space in the layout.
            var hasStreamingPrograms = _streamingProgramSelectionViewModel.ProgramSettings.AvailablePrograms.Any();
            StreamingProgramsHeader.Visibility = hasStreamingPrograms ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void RegisterEvents()
        {
            _streamingProgramSelectionViewModel.ProgramSettings.AvailablePrograms.CollectionChanged += OnStreamingProgramsCollectionChanged;
        }

        private void UnregisterEvents()
        {
            _streamingProgramSelectionViewModel.ProgramSettings.AvailablePrograms.CollectionChanged -= OnStreamingProgramsCollectionChanged;
        }

        private void UpdateLabels()
        {
            // Both texts are translated again on every start rather than once at creation, each
            // through the streaming view model's translation manager.
            Activity.SetActionBarTitle(_streamingProgramSelectionViewModel.TranslationManager.Translate(LocalizationKeys.ProgramSelection.Title));
            IntExtensions.TranslateViewText<TextView>(2131493029, this, _streamingProgramSelectionViewModel.TranslationManager, LocalizationKeys.StreamingProgramSelection.Title);
        }
    }
}
