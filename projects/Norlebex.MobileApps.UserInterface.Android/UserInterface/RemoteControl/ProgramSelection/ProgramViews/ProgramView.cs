/*
 * Abstract base for one program's header row. On its first attachment to a window it inflates
 * program_header_view into itself and keeps the icon, name, startup-label and subheader child
 * views. Every attach then fills in the name, sets the visibility of the two labels, applies the
 * active styling and translates the startup label. Subclasses choose the icon through
 * GetProgramIcon and decide whether the startup label shows, and UpdateSubheaderText lets them
 * change the subheader later.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;
using Resource = Norlebex.MobileApps.UserInterface.Resource;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public abstract class ProgramView<TProgramDescriptor> : ProgramViewBase<TProgramDescriptor>
        where TProgramDescriptor : class, IProgramDescriptor
    {
        #region Fields

        /// <summary>
        /// Kept so the row can reach the layout inflater service when it inflates itself.
        /// </summary>
        private readonly Activity _parentActivity;
        /// <summary>
        /// Supplies the translation manager used for the startup label.
        /// </summary>
        private readonly ProgramViewModelBase<TProgramDescriptor> _viewModel;

        private ImageView _programIconImageView;
        private TextView _programNameTextView;
        private TextView _startupProgramTextView;
        private TextView _subheaderTextView;

        #endregion

        #region Constructors

        protected ProgramView(Activity parentActivity, ProgramViewModelBase<TProgramDescriptor> viewModel,
            IProgramIconSelector programIconSelector) : base(parentActivity, viewModel, programIconSelector)
        {
            _parentActivity = Guard.ArgumentNotNull(parentActivity, "parentActivity");
            _viewModel = Guard.ArgumentNotNull(viewModel, "viewModel");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Redraws the icon for the descriptor's active flag and the view's Enabled value, and
        /// makes the name bold when active and normal otherwise.
        /// </summary>
        public override void UpdateIsActive()
        {
            // Before the first attach the child views have not been found yet, so a call does
            // nothing and the styling is applied later in OnAttachedToWindow.
            if (_programIconImageView == null || _programNameTextView == null)
            {
                return;
            }

            var isActive = ProgramDescriptor.IsActive;
            _programIconImageView.SetImageDrawable(GetProgramIcon(isActive, Enabled));
            _programNameTextView.SetTypeface(null, isActive ? TypefaceStyle.Bold : TypefaceStyle.Normal);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Inflation has to come first, because InitializeView and TranslateLabels use the
            // child views without checking for null.
            InflateView();
            InitializeView();
            UpdateIsActive();
            TranslateLabels();
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.program_header_view; }
        }

        /// <summary>
        /// By default the subheader shows only when it has text; this reads the text view directly,
        /// so the layout must already be inflated.
        /// </summary>
        protected virtual bool IsSubheaderTextViewVisible
        {
            get { return !string.IsNullOrEmpty(_subheaderTextView.Text); }
        }

        #endregion

        /// <summary>
        /// The text is set before the visibility because the visibility rule reads that text; an
        /// empty string, for example, hides the subheader. Before inflation the text is dropped,
        /// not stored.
        /// </summary>
        protected void UpdateSubheaderText(string subheaderText)
        {
            if (_subheaderTextView != null)
            {
                _subheaderTextView.Text = subheaderText;
                _subheaderTextView.Visibility = IsSubheaderTextViewVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        #region Private Methods

        private void InflateView()
        {
            // Inflation happens once per instance; on a later re-attach the existing child views
            // are reused instead of inflating a second copy.
            if (_programIconImageView != null)
            {
                return;
            }

            var inflater = (LayoutInflater)_parentActivity.GetSystemService(Context.LayoutInflaterService);
            // Passing true for attachToRoot adds the inflated views as children of this row.
            inflater.Inflate(LayoutId, this, true);

            _programIconImageView = FindViewById<ImageView>(Resource.Id.ProgramIconImageView);
            _programNameTextView = FindViewById<TextView>(Resource.Id.ProgramNameTextView);
            _startupProgramTextView = FindViewById<TextView>(Resource.Id.StartupProgramTextView);
            _subheaderTextView = FindViewById<TextView>(Resource.Id.SubheaderTextView);
        }

        private void InitializeView()
        {
            _programNameTextView.Text = ProgramName;
            _startupProgramTextView.Visibility = IsStartupProgramTextViewVisible ? ViewStates.Visible : ViewStates.Gone;
            _subheaderTextView.Visibility = IsSubheaderTextViewVisible ? ViewStates.Visible : ViewStates.Gone;
            UpdateIsActive();
        }

        private void TranslateLabels()
        {
            Resource.Id.StartupProgramTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager,
                LocalizationKeys.ProgramSelection.StartupProgram);
        }

        #endregion

        protected abstract bool IsStartupProgramTextViewVisible { get; }
    }
}
