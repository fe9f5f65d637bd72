/*
 * Builds translation keys for one numbered troubleshooting entry. The problem title, description
 * and solution keys share a dotted pattern with a two-digit problem number, while the solution
 * title key is the same for every entry.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting
{
    public sealed class TroubleshootingItemDescriptor : ITroubleshootingItemDescriptor
    {
        private const string Prefix = "Troubleshooting";
        private const string SingleDigitProblemPrefix = "Problem0";
        private const string DoubleDigitProblemPrefix = "Problem";
        private const string TitleSuffix = "Title";
        private const string DescriptionSuffix = "Description";
        private const string SolutionSuffix = "Solution";
        private const string SolutionTitleKey = "Troubleshooting.Solution.Title";
        private readonly int _itemNumber;
        private readonly string _problemPrefix = string.Empty;

        public TroubleshootingItemDescriptor(int itemNumber)
        {
            // Zero and negative numbers are rejected, so every key carries a positive number.
            if (itemNumber <= 0)
            {
                throw new ArgumentException("ItemNumber must be greater than zero.");
            }
            _itemNumber = itemNumber;
            // Example: item 3 uses Problem0 followed by 3, and item 12 uses Problem followed by
            // 12; numbers of 100 or more get three digits.
            _problemPrefix = _itemNumber < 10 ? SingleDigitProblemPrefix : DoubleDigitProblemPrefix;
        }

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
            // Shared constant, independent of the item number.
            return SolutionTitleKey;
        }

        public string GetSolutionDescriptionKey()
        {
            return GetKeyWithSuffix(SolutionSuffix);
        }

        private string GetKeyWithSuffix(string suffix)
        {
            string problemPrefix = String.Concat(CultureInfo.InvariantCulture, _problemPrefix, _itemNumber.ToString(CultureInfo.InvariantCulture));
            // Joined with dots as prefix, numbered problem, then suffix.
            return string.Join(".", Prefix, problemPrefix, suffix);
        }
    }
}
