/*
 * Base view for a single program entry in the selection lists: an icon plus a name whose look
 * follows whether the program is active. The layout is inflated into this view itself the first
 * time it is attached to a window. Then the name is filled in and the active state is applied.
 * Subclasses supply only the icon, through GetProgramIcon. UpdateIsActive is public so callers can
 * reapply the state, and it does nothing until both child views can be found.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public abstract class ProgramView<TProgramDescriptor> : ProgramViewBase<TProgramDescriptor>
        where TProgramDescriptor : class, IProgramDescriptor
    {
        private readonly Activity _parentActivity;
        /// <summary>
        /// These constants are color resource ids, resolved through Resources on every
        /// UpdateIsActive call; they are not color values.
        /// </summary>
        private const int ActiveProgramTextColorIndex = 2131230811;
        private const int InactiveProgramTextColorIndex = 2131230808;

        private ImageView _programIconImageView;
        private TextView _programNameTextView;
        private bool _isViewInflated;

        protected ProgramView(Activity parentActivity, ProgramViewModelBase<TProgramDescriptor> viewModel, IProgramIconSelector programIconSelector)
            : base(parentActivity, viewModel, programIconSelector)
        {
            _parentActivity = Guard.ArgumentNotNull(parentActivity, "parentActivity");
        }

        public override void UpdateIsActive()
        {
            // Before inflation FindViewById returns null. The lazy getters store that null but
            // look again on the next read, so an early call leaves no stale reference behind.
            if (ProgramIconImageView == null || ProgramNameTextView == null)
            {
                return;
            }

            bool isActive = ProgramDescriptor.IsActive;
            ProgramIconImageView.SetImageDrawable(GetProgramIcon(isActive, Enabled));

            var currentTypeface = ProgramNameTextView.Typeface;
            // Passing the current typeface keeps its family and changes only the style, so the
            // view can switch between bold and normal any number of times.
            ProgramNameTextView.SetTypeface(currentTypeface, isActive ? TypefaceStyle.Bold : TypefaceStyle.Normal);

            Color targetColor = isActive ? Resources.GetColor(ActiveProgramTextColorIndex) : Resources.GetColor(InactiveProgramTextColorIndex);
            ProgramNameTextView.SetTextColor(targetColor);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The order matters: the layout must exist before InitializeView writes the name
            // through the child getters.
            InflateView();
            InitializeView();
            UpdateIsActive();
        }

        protected override int LayoutId
        {
            get { return 2130903088; }
        }

        public ImageView ProgramIconImageView
        {
            get { return _programIconImageView ?? (_programIconImageView = FindViewById<ImageView>(2131493032)); }
        }

        public TextView ProgramNameTextView
        {
            get { return _programNameTextView ?? (_programNameTextView = FindViewById<TextView>(2131493033)); }
        }

        private void InflateView()
        {
            if (_isViewInflated)
            {
                return;
            }
            var inflater = (LayoutInflater)_parentActivity.GetSystemService(Context.LayoutInflaterService);
            // Inflation happens only on the first attach, so a view that is detached and attached
            // again keeps its single copy of the layout and the cached child references stay valid.
            inflater.Inflate(LayoutId, this, attachToRoot: true);
            _isViewInflated = true;
        }

        private void InitializeView()
        {
            ProgramNameTextView.Text = ProgramName;
            UpdateIsActive();
        }
    }
}
