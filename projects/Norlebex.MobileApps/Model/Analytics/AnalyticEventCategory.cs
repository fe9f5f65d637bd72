/*
 * Holds a fixed set of analytic event categories, each built once as a static readonly instance
 * and returned by a read-only property. The private constructor stops callers from making new
 * categories, so every category is one of the three below, and ToString gives its text.
 */
using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Model.Analytics
{
    /// <summary>
    /// Standard analytic event categories
    /// </summary>
    public class AnalyticEventCategory
    {
        private readonly string _category;

        private AnalyticEventCategory(string category)
        {
            _category = Core.Guard.ArgumentNotNull(category, "category");
        }

        #region Static Members

        /// <summary>
        /// Accessory adjustment analytic event category
        /// </summary>
        public static AnalyticEventCategory AccessoryAdjustment
        {
            get { return AccessoryAdjustmentBackingField; }
        }

        /// <summary>
        /// The stored text differs from the property name, so AccessoryAdjustment.ToString()
        /// returns "Accessory Initiated Adjustment".
        /// </summary>
        private static readonly AnalyticEventCategory AccessoryAdjustmentBackingField = new AnalyticEventCategory("Accessory Initiated Adjustment");

        /// <summary>
        /// Accessory notification analytic event category
        /// </summary>
        public static AnalyticEventCategory AccessoryNotification
        {
            get { return AccessoryNotificationBackingField; }
        }

        private static readonly AnalyticEventCategory AccessoryNotificationBackingField = new AnalyticEventCategory("Accessory Notification");

        /// <summary>
        /// Timing analytic event category
        /// </summary>
        public static AnalyticEventCategory Timing
        {
            get { return TimingBackingField; }
        }

        private static readonly AnalyticEventCategory TimingBackingField = new AnalyticEventCategory("Timing");

        #endregion

        #region Overrides

        public override string ToString()
        {
            // Returns the exact text given at construction, e.g. "Timing" for Timing.
            return _category;
        }

        #endregion
    }
}
