/*
 * Provides the closed set of category names for analytics events. Callers pick a static instance,
 * and ToString gives the text that is reported.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Analytics;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public class AnalyticEventCategory
    {
        private readonly string _category;

        /// <summary>
        /// Unlike the other categories, its text comes from AnalyticEventCategoryConstants rather
        /// than a literal, so changing that constant changes what this category reports.
        /// </summary>
        static public AnalyticEventCategory ApplicationSettingAdjustment { get; } = new AnalyticEventCategory (AnalyticEventCategoryConstants.ApplicationSettingsAdjustment);
        static public AnalyticEventCategory Pairing { get; } = new AnalyticEventCategory ("Pairing");
        static public AnalyticEventCategory Connection { get; } = new AnalyticEventCategory ("Connection");
        static public AnalyticEventCategory Settings { get; } = new AnalyticEventCategory ("Settings");
        static public AnalyticEventCategory Videos { get; } = new AnalyticEventCategory ("Videos");

        /// <summary>
        /// Private, so no category beyond this list can be created.
        /// </summary>
        private AnalyticEventCategory (string category)
        {
            _category = Guard.ArgumentNotNull (category, "category");
        }

        public override string ToString ()
        {
            return _category;
        }
    }
}
