/*
 * Fixed set of analytics event categories, built the same way as the action type. It has a private
 * constructor, one shared instance per category created during type initialization, and a ToString
 * that returns the category text. No other instances can be made and Equals is not overridden, so
 * categories compare by reference.
 */
using Norlebex.MobileApps.Model.Analytics;

namespace Norlebex.MobileApps.ModelServices.Analytics
{

    public class AnalyticEventCategory
    {
        private readonly string _category;

        private AnalyticEventCategory(string category)
        {
            _category = Core.Guard.ArgumentNotNull(category, "category");
        }

        /// <summary>
        /// UserAdjustment reports the text "App Initiated Adjustment", which differs from the
        /// property name.
        /// </summary>
        private static readonly AnalyticEventCategory UserAdjustmentBackingField = new AnalyticEventCategory("App Initiated Adjustment");
        public static AnalyticEventCategory UserAdjustment
        {
            get
            {
                return UserAdjustmentBackingField;
            }
        }

        /// <summary>
        /// This text comes from AnalyticEventCategoryConstants rather than a literal, so changing
        /// it means editing that constant. The field name says Settings while the property says
        /// Setting.
        /// </summary>
        private static readonly AnalyticEventCategory ApplicationSettingsAdjustmentBackingField = new AnalyticEventCategory(AnalyticEventCategoryConstants.ApplicationSettingsAdjustment);
        public static AnalyticEventCategory ApplicationSettingAdjustment
        {
            get
            {
                return ApplicationSettingsAdjustmentBackingField;
            }
        }

        private static readonly AnalyticEventCategory AccessoryConfigurationBackingField = new AnalyticEventCategory("Accessory Configuration");
        public static AnalyticEventCategory AccessoryConfiguration
        {
            get
            {
                return AccessoryConfigurationBackingField;
            }
        }

        private static readonly AnalyticEventCategory AisAdjustmentBackingField = new AnalyticEventCategory("AIS Adjustment via App");
        public static AnalyticEventCategory AisAdjustment
        {
            get
            {
                return AisAdjustmentBackingField;
            }
        }

        public override string ToString()
        {
            return _category;
        }
    }
}
