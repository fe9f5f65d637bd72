/*
 * Builds translation keys for one numbered troubleshooting item from the number given at
 * construction. Problem keys take the form Troubleshooting.ProblemNN.Suffix, with numbers below
 * ten zero-padded to two digits. The solution title key is one fixed string shared by all items.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting
{
    public sealed class TroubleshootingItemDescriptor : ITroubleshootingItemDescriptor
    {
        #region Nested types, enums, delegates

        private const string Prefix = "Troubleshooting";
        private const string SingleDigitProblemPrefix = "Problem0";
        private const string DoubleDigitProblemPrefix = "Problem";
        private const string TitleSuffix = "Title";
        private const string DescriptionSuffix = "Description";
        private const string SolutionSuffix = "Solution";
        /// <summary>
        /// Evaluates to Troubleshooting.Solution.Title for every item.
        /// </summary>
        private const string SolutionTitleKey = Prefix + "." + SolutionSuffix + "." + TitleSuffix;

        #endregion

        #region Fields, Constants

        private readonly string _problemPrefix = string.Empty;
        private readonly int _itemNumber;

        #endregion

        #region Construction and Destruction

        public TroubleshootingItemDescriptor(int itemNumber)
        {
            // Zero and negative numbers throw, so every key carries a number of at least one.
            if (itemNumber <= 0)
            {
                throw new ArgumentException("ItemNumber must be greater than zero.");
            }

            _itemNumber = itemNumber;
            // Only single digits get the padding zero: item 7 gives Problem07, 12 gives Problem12,
            // and 123 gives Problem123.
            _problemPrefix = _itemNumber < 10 ? SingleDigitProblemPrefix : DoubleDigitProblemPrefix;
        }

        #endregion

        #region Public Methods

        public string GetProblemTitleKey()
        {
            return GetKeyWithSuffix(TitleSuffix);
        }

        public string GetProblemDescriptionKey()
        {
            return GetKeyWithSuffix(DescriptionSuffix);
        }

        public string GetSolutionTitleKey()
        {
            return SolutionTitleKey;
        }

        public string GetSolutionDescriptionKey()
        {
            return GetKeyWithSuffix(SolutionSuffix);
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// For item 3 and the Description suffix this returns
        /// Troubleshooting.Problem03.Description; InvariantCulture keeps the digits free of
        /// culture-specific formatting.
        /// </summary>
        private string GetKeyWithSuffix(string suffix)
        {
            var problemString = _problemPrefix
                                + _itemNumber.ToString(CultureInfo.InvariantCulture);

            return Prefix + "." + problemString + "." + suffix;
        }

        #endregion
    }
}
