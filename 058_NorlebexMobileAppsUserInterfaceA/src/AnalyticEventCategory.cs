/*
 * Fixed set of analytics event categories. Each is a singleton whose ToString returns the category
 * text, and the private constructor blocks any other instance.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Analytics;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public class AnalyticEventCategory
    {
        private readonly string _category;

        private AnalyticEventCategory(string category) {
            _category = Guard.ArgumentNotNull(category, nameof(category));
        }

        /// <summary>
        /// Its text comes from a shared model-layer constant, not a literal like the categories
        /// below.
        /// </summary>
        public static AnalyticEventCategory ApplicationSettingAdjustment { get; } = new AnalyticEventCategory(AnalyticEventCategoryConstants.ApplicationSettingsAdjustment);
        public static AnalyticEventCategory Pairing { get; } = new AnalyticEventCategory("Pairing");
        public static AnalyticEventCategory Connection { get; } = new AnalyticEventCategory("Connection");
        public static AnalyticEventCategory Settings { get; } = new AnalyticEventCategory("Settings");

        public override string ToString() {
            return _category;
        }
    }
}
