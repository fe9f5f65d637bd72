/*
 * A row built in code that shows one troubleshooting problem and its solution under translated
 * headings. The constructor rejects null texts, inflates the layout into the row, and fills it
 * once. UpdateView uses the resolved view model only for its translation manager, and nothing
 * updates the row after construction.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class TroubleshootingItem : FrameLayout
    {
        private readonly Context _context;
        private readonly string _description;
        private readonly string _solution;
        
        // Wiring fields
        private TextView _descriptionTextView;
        private TextView _solutionTextView;

        /// <summary>
        /// The view model is resolved separately for each row while the field is initialised,
        /// before the constructor body runs, so it is ready for UpdateView.
        /// </summary>
        private readonly TroubleshootingViewModel _viewModel = CompositionRoot.Container.Resolve<TroubleshootingViewModel>();
        
        public TroubleshootingItem(Context context, string description, string solution)
            : base(context)
        {
            _context = context;
            // Both texts are required, because UpdateView assigns them to the views
            // unconditionally.
            _description = description.ArgumentNotNull("description");
            _solution = solution.ArgumentNotNull("solution");
            InflateView();
            UpdateView();
        }
        
        #region View components

        public TextView DescriptionTextView
        {
            get
            {
                if (_descriptionTextView == null)
                {
                    _descriptionTextView = FindViewById<TextView>(Resource.Id.troubleshooting_item_description);
                }
                return _descriptionTextView;
            }
        }

        public TextView SolutionTextView
        {
            get
            {
                if (_solutionTextView == null)
                {
                    _solutionTextView = FindViewById<TextView>(Resource.Id.troubleshooting_item_solution);
                }
                return _solutionTextView;
            }
        }
        #endregion View components
        private void InflateView()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            // The layout must be inflated before UpdateView, since the lazy view getters and the
            // id lookups search this row's children.
            inflater.Inflate(UserInterface.Resource.Layout.TroubleshootingItem, this);
        }

        private void UpdateView()
        {
            // Each heading is translated and written before the text it labels.
            Resource.Id.troubleshooting_item_problem_label.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Troubleshooting.Problem.Title);
            DescriptionTextView.Text = _description; 

            Resource.Id.troubleshooting_item_solution_label.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Troubleshooting.Solution.Title);
            SolutionTextView.Text = _solution;
        }
    }
}
