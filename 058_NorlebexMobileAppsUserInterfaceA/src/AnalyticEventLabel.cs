/*
 * Labels for analytics events, taken from fixed singletons or built from a device name, a product
 * id or a culture. FromProductId maps product ids onto singletons, while FromDeviceName and
 * FromCultureInfo create a fresh instance on each call. ToString returns the text a logger
 * records. Equality is not overridden, so two labels built by factory calls with the same text are
 * still different objects.
 */
using System.Globalization;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog.Common;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public class AnalyticEventLabel
    {
        private readonly string _label;

        private AnalyticEventLabel(string label) {
            _label = Guard.ArgumentNotNull(label, nameof(label));
        }

        public static AnalyticEventLabel None { get; } = new AnalyticEventLabel(string.Empty);
        public static AnalyticEventLabel ComPilot2 { get; } = new AnalyticEventLabel("ComPilot II");
        public static AnalyticEventLabel ComPilotAir2 { get; } = new AnalyticEventLabel("ComPilot Air II");
        public static AnalyticEventLabel NotFitted { get; } = new AnalyticEventLabel("Not Fitted");
        public static AnalyticEventLabel InvalidFitting { get; } = new AnalyticEventLabel("Invalid Fitting");
        public static AnalyticEventLabel ApplicationUpgradeRequired { get; } = new AnalyticEventLabel("Application Upgrade Required");
        public static AnalyticEventLabel LegacyDevice { get; } = new AnalyticEventLabel("Legacy Device");
        public static AnalyticEventLabel Unknown { get; } = new AnalyticEventLabel("Unknown");
        /// <summary>
        /// These product labels are private, so callers can reach them only through FromProductId.
        /// </summary>
        private static AnalyticEventLabel Jaltevia { get; } = new AnalyticEventLabel("uStream");
        private static AnalyticEventLabel ComPilot { get; } = new AnalyticEventLabel("ComPilot");
        private static AnalyticEventLabel UDirect3 { get; } = new AnalyticEventLabel("UDirect 3");
        private static AnalyticEventLabel UDirect2 { get; } = new AnalyticEventLabel("UDirect 2");
        private static AnalyticEventLabel UDirect { get; } = new AnalyticEventLabel("UDirect");
        public static AnalyticEventLabel Enabled { get; } = new AnalyticEventLabel("Enabled");
        public static AnalyticEventLabel Disabled { get; } = new AnalyticEventLabel("Disabled");

        /// <summary>
        /// Returns a new label on every call, storing the name as given after the guard check.
        /// </summary>
        public static AnalyticEventLabel FromDeviceName(string deviceName) {
            return new AnalyticEventLabel(deviceName);
        }

        /// <summary>
        /// Each product id with a case returns its singleton; for example, ProductId.UDirect3 gives
        /// the label "UDirect 3". Any other id falls through to Unknown.
        /// </summary>
        public static AnalyticEventLabel FromProductId(ProductId productId) {
            switch (productId) {
                case ProductId.None:
                    return None;
                case ProductId.ComPilot2:
                    return ComPilot2;
                case ProductId.ComPilotAir2:
                    return ComPilotAir2;
                case ProductId.UDirect3:
                    return UDirect3;
                case ProductId.Jaltevia:
                    return Jaltevia;
                case ProductId.ComPilot:
                    return ComPilot;
                case ProductId.UDirect2:
                    return UDirect2;
                case ProductId.UDirect:
                    return UDirect;
                default:
                    return Unknown;
            }
        }

        /// <summary>
        /// Uses only the two-letter ISO language code, so a culture such as de-CH is logged as
        /// "de", the same as de-DE.
        /// </summary>
        public static AnalyticEventLabel FromCultureInfo(CultureInfo cultureInfo) {
            return new AnalyticEventLabel(cultureInfo.TwoLetterISOLanguageName);
        }

        public override string ToString() {
            return _label;
        }
    }
}
