/*
 * Hosts one fragment, given to the constructor, inside an activity whose content view is either a
 * plainly inflated layout or a demo overlay view built around that layout. OnCreate builds and
 * sets the content view first, then runs the base setup, then adds the fragment to the container
 * only when the fragment manager has not already restored one there. When an overlay exists, its
 * Start and Stop calls run ahead of the base OnStart and OnStop, so they bracket the base class's
 * event registration.
 */
#region Using Directives

using Android.App;
using Android.OS;
using Android.Views;

using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.Library;

#endregion

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    ///   Base class for activities that host a single fragment,
    ///   optionally wrapped in a demo overlay
    /// </summary>
    public abstract class SingleFragmentActivityBase : ActivityBase
    {
        #region Fields

        /// <summary>
        /// Added to the container only on a fresh create; after a restore this instance is left
        /// unused.
        /// </summary>
        private readonly Fragment _fragment;
        private readonly bool _hasDemoOverlay;
        private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();

        private DemoOverlayViewBase _demoOverlay;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Throws through Guard when fragment is null; the overlay is on unless a subclass passes
        /// false.
        /// </summary>
        protected SingleFragmentActivityBase(Fragment fragment, bool hasDemoOverlay = true)
        {
            _fragment = Guard.ArgumentNotNull(fragment, "fragment");
            _hasDemoOverlay = hasDemoOverlay;
        }

        #endregion
        #region Properties

        protected static int FragmentContainerId
        {
            get
            {
                return Resource.Id.SingleFragmentActivity_FragmentContainer;
            }
        }

        /// <summary>
        /// Subclasses may override this, and whichever layout is returned needs a view with
        /// FragmentContainerId for the fragment transaction to attach to.
        /// </summary>
        protected virtual int ActivityLayoutId
        {
        get
                {
            return Resource.Layout.SingleFragmentActivity;
                }
        }
        #endregion
        #region Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The content view is set before base.OnCreate, which then applies the translated
            // title and restores the fragments; the fragment is only looked up after that.
            View contentView = CreateContentView();

            SetContentView(contentView);

            base.OnCreate(savedInstanceState);
            InitializeFragment();
        }

        protected override void OnStart()
        {
            if (_demoOverlay != null)
            {
                _demoOverlay.Start();
            }

            base.OnStart();
        }

        protected override void OnStop()
        {
            if (_demoOverlay != null)
            {
                _demoOverlay.Stop();
            }

            base.OnStop();
        }

        private View CreateContentView()
        {
            if (_hasDemoOverlay)
            {
                _demoOverlay = _demoOverlayViewFactory.CreateDemoOverlayView(this, ActivityLayoutId);

                return _demoOverlay;
            }

            // Inflated with no parent, so the view is only attached by SetContentView.
            return LayoutInflater.Inflate(ActivityLayoutId, null, false);
        }

        private void InitializeFragment()
        {
            Fragment fragment = FragmentManager.FindFragmentById(Resource.Id.SingleFragmentActivity_FragmentContainer);

            if (fragment != null)
            {
                // In that case, the fragment was automatically restored for us
                return;
            }

            // Proceed with creating new fragment
            FragmentManager
                .BeginTransaction()
                .Add(FragmentContainerId, _fragment)
                .Commit();
        }
        #endregion
    }
}
