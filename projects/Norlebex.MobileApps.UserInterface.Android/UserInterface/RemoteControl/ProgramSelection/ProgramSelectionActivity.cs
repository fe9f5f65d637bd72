/*
 * Hosts the program selection screen, made of two child fragments: one for toggle programs and one
 * for streaming programs. Each fragment is built from its own view model resolved from the
 * composition container, and both sit inside a layout wrapped by a demo overlay view. A header
 * above the streaming list is visible only while the streaming view model's available programs
 * collection has any item. That visibility is set on creation and again on each collection change
 * while the activity is started. The overlay and the collection subscription are started and
 * stopped together in OnStart and OnStop.
 */
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection
{
    ///<summary>
    /// Program selection screen.
    ///</summary>
    [Activity(
        Theme = "@style/ProgramSelectionTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class ProgramSelectionActivity : ActivityBase
    {
        ///<summary>
        /// Constructor.  
        ///</summary>
        #region Constructors

        public ProgramSelectionActivity()
        {
        }
        #endregion

        ///<summary>
        /// Public properties.  
        ///</summary>
        #region Public Properties

        public LinearLayout StreamingProgramsHeader
        {
            // A null result is not kept, because the ?? operator tries again, so a read before the
            // layout is set simply looks the header up again next time.
            get { return _streamingProgramsHeader ?? (_streamingProgramsHeader = FindViewById<LinearLayout>(Resource.Id.StreamingProgramsHeader)); }
        }
        #endregion

        ///<summary>
        /// Overriden methods.  
        ///</summary>
        #region Overriden Methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The factory wraps the layout resource in an overlay view that becomes the whole
            // content; the fragment containers and header are found inside it, so this must come
            // before InitializeFragments.
            _demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.ProgramSelectionActivity);
            SetContentView(_demoOverlayView);

            InitializeFragments();
            // Sets the header once from the current collection, because the change handler is only
            // attached between OnStart and OnStop.
            UpdateStreamingProgramsHeaderVisibility();
        }

        protected override void OnStart()
        {
            _demoOverlayView.Start();
            // The collection handler is attached here and detached in OnStop with the same
            // delegate, so each start and stop pair adds and removes one subscription.
            RegisterEvents();
            base.OnStart();

            TranslateLabels();
        }

        protected override void OnStop()
        {
            _demoOverlayView.Stop();
            UnregisterEvents();
            base.OnStop();
        }
        #endregion

        ///<summary>
        /// Methods.  
        ///</summary>
        #region Methods

        private void InitializeFragments()
        {
            var toggleProgramSelectionFragment = FragmentManager.FindFragmentById(Resource.Id.ProgramSelection_ToggleProgramSelectionFragment);
            // After the activity is recreated from saved state, the FragmentManager already holds
            // the restored fragment in this container; adding only when the lookup is null avoids
            // stacking a second copy.
            if (toggleProgramSelectionFragment == null)
            {
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.ProgramSelection_ToggleProgramSelectionFragment, new ToggleProgramSelectionFragment(_toggleProgramSelectionViewModel))
                    .Commit();
            }

            // Same check for the streaming container, so each container gets at most one fragment
            // added by this method.
            var streamingProgramSelectionFragment = FragmentManager.FindFragmentById(Resource.Id.ProgramSelection_StreamingProgramSelectionFragment);
            if (streamingProgramSelectionFragment == null)
            {
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.ProgramSelection_StreamingProgramSelectionFragment, new StreamingProgramSelectionFragment(_streamingProgramSelectionViewModel))
                    .Commit();
            }
        }

        private void OnStreamingProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The header is a view, so the update is posted with RunOnUiThread instead of running
            // on whatever thread raised the collection event.
            RunOnUiThread(UpdateStreamingProgramsHeaderVisibility);
        }

        private void UpdateStreamingProgramsHeaderVisibility()
        {
            // Example: with no available programs, Any() is false and the header is Invisible,
            // which still takes up its space in the layout; with one or more programs, it is
            // Visible.
            StreamingProgramsHeader.Visibility = _streamingProgramSelectionViewModel.ProgramSettings.AvailablePrograms.Any() ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void RegisterEvents()
        {
            _streamingProgramSelectionViewModel.ProgramSettings.AvailablePrograms.CollectionChanged += OnStreamingProgramsCollectionChanged;
        }

        private void UnregisterEvents()
        {
            _streamingProgramSelectionViewModel.ProgramSettings.AvailablePrograms.CollectionChanged -= OnStreamingProgramsCollectionChanged;
        }

        private void TranslateLabels()
        {
            SetActivityTitleTranslation(LocalizationKeys.ProgramSelection.Title);
            // The label is found by id and translated through the extension method with the same
            // translation manager used for the title.
            Resource.Id.StreamingProgramLabel.TranslateViewText<TextView>(this, _translationManager, LocalizationKeys.StreamingProgramSelection.Title);
        }

        #endregion

        ///<summary>
        /// Fields.  
        ///</summary>
        #region Fields

        private LinearLayout _streamingProgramsHeader;
        private DemoOverlayViewBase _demoOverlayView;

        private readonly ITranslationManager _translationManager = CompositionRoot.Container.Resolve<ITranslationManager>();
        private readonly IProgramSelectionViewModel<Model.ProgramManagement.Toggle.IToggleProgramDescriptor> _toggleProgramSelectionViewModel = CompositionRoot.Container.Resolve<IProgramSelectionViewModel<Model.ProgramManagement.Toggle.IToggleProgramDescriptor>>();
        /// <summary>
        /// Resolved when the activity is constructed; the same instance is passed to the streaming
        /// fragment's constructor and also drives the header's visibility and its change
        /// subscription.
        /// </summary>
        private readonly IProgramSelectionViewModel<Model.ProgramManagement.Streaming.IStreamingProgramDescriptor> _streamingProgramSelectionViewModel = CompositionRoot.Container.Resolve<IProgramSelectionViewModel<Model.ProgramManagement.Streaming.IStreamingProgramDescriptor>>();
        private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();
        #endregion
    }
}
