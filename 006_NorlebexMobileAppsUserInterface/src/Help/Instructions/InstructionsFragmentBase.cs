using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    /// <summary>
    /// Base for the illustrated instruction pages. Each subclass must set ViewModel before OnStart
    /// and provide the layout that receives the numbered legend entries.
    /// </summary>
    public abstract class InstructionsFragmentBase : FragmentBase
    {
        protected InstructionsViewModelBase ViewModel { get; set; }

        protected abstract LinearLayout LegendLayout { get; }

        public override void OnStart()
        {
            // The view model is started before the legend is built, because LegendItemCount and
            // TranslationKeyPrefix are read from it.
            base.OnStart();
            ViewModel.Start();
            InitializeLegendItems();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel.Stop();
        }

        /// <summary>
        /// Initializes the legend items based on the LegendItemCount property of the ViewModel.
        /// </summary>
        private void InitializeLegendItems()
        {
            // Numbering starts at 1. A count of zero or less adds no items. Each start rebuilds
            // the items in the layout.
            LegendLayout.RemoveAllViews();
            for (var i = 1; i <= ViewModel.LegendItemCount; i++)
            {
                var translation = ViewModel.TranslationManager.Translate(GetTranslationKey(i));
                var legendItem  = new LegendItem(Activity, i, translation);
                LegendLayout.AddView(legendItem, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            }
        }

        /// <summary>
        /// On Android we need a zero padded integer to appear in the translation key since we do it in the android UI, not in the ViewModel.
        /// </summary>
        private string GetTranslationKey(int itemNumber)
        {
            // Single digits get a leading zero. Item 3 gives "Prefix.Title03" and item 12 gives
            // "Prefix.Title12".
            return itemNumber < 10
                ? $"{ViewModel.TranslationKeyPrefix}.Title0{itemNumber}"
                : $"{ViewModel.TranslationKeyPrefix}.Title{itemNumber}";
        }
    }
}
