/*
 * Supplies the label part of an analytics event: a fixed set of shared instances, plus factory
 * methods that turn a device name, product, culture or instruction type into a label. Products and
 * instruction types map through switches onto shared instances, falling back to Unknown for
 * anything unlisted, while device names and cultures get a fresh instance on each call. Neither
 * Equals nor == is overridden, so two labels are equal only when they are the same instance, and
 * only the shared ones can be matched with ==. ToString returns the text that is reported.
 */
using System.Globalization;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.Web.SupportMedia;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public class AnalyticEventLabel
    {
        private readonly string _label;

        /// <summary>
        /// Carries empty text. FromProductId returns it for ProductId.None, which keeps "no
        /// product" apart from the Unknown label.
        /// </summary>
        static public AnalyticEventLabel None { get; } = new AnalyticEventLabel(string.Empty);
        static public AnalyticEventLabel ComPilot2 { get; } = new AnalyticEventLabel("ComPilot II");
        static public AnalyticEventLabel ComPilotAir2 { get; } = new AnalyticEventLabel("ComPilot Air II");
        static public AnalyticEventLabel NotFitted { get; } = new AnalyticEventLabel("Not Fitted");
        static public AnalyticEventLabel InvalidFitting { get; } = new AnalyticEventLabel("Invalid Fitting");
        static public AnalyticEventLabel ApplicationUpgradeRequired { get; } = new AnalyticEventLabel("Application Upgrade Required");
        static public AnalyticEventLabel LegacyDevice { get; } = new AnalyticEventLabel("Legacy Device");
        static public AnalyticEventLabel Unknown { get; } = new AnalyticEventLabel("Unknown");
        static public AnalyticEventLabel Enabled { get; } = new AnalyticEventLabel("Enabled");
        static public AnalyticEventLabel Disabled { get; } = new AnalyticEventLabel("Disabled");

        /// <summary>
        /// Builds a new instance on every call, unlike the product mapping below, so the same name
        /// gives equal text but never the same object. A null name is handed to
        /// Guard.ArgumentNotNull in the constructor.
        /// </summary>
        static public AnalyticEventLabel FromDeviceName(string deviceName)
        {
                return new AnalyticEventLabel (deviceName);
        }

        /// <summary>
        /// Maps every listed product to a shared instance. Products not listed here are reported as
        /// "Unknown", so a new ProductId needs a case here to get its own label. The Jaltevia
        /// product is reported as "uStream".
        /// </summary>
        static public AnalyticEventLabel FromProductId(ProductId productId)
        {
            // ComPilot2, ComPilotAir2 and None are public, while the other product labels returned
            // here are private and can only be reached through this method.
            switch(productId)
            {
                case ProductId.ComPilot2: return ComPilot2;
                case ProductId.ComPilotAir2: return ComPilotAir2;
                case ProductId.UDirect3: return UDirect3;
                case ProductId.Jaltevia: return Jaltevia;
                case ProductId.ComPilot: return ComPilot;
                case ProductId.UDirect2: return UDirect2;
                case ProductId.UDirect: return UDirect;
                case ProductId.None: return None;
                default: return Unknown;
            }
        }

        /// <summary>
        /// Reports only the two-letter ISO language code and drops the region, so de-CH and de-DE
        /// both give "de". A new instance is made per call, and a null culture fails on the
        /// property access before any label is built.
        /// </summary>
        static public AnalyticEventLabel FromCultureInfo(CultureInfo cultureInfo)
        {
            return new AnalyticEventLabel(cultureInfo.TwoLetterISOLanguageName);
        }

        static public AnalyticEventLabel FromInstructionType(InstructionType instructionType)
        {
            // Each listed instruction type maps to a shared label whose text is exactly the enum
            // member's name, so InstructionType.ChangingBattery gives "ChangingBattery". Any type
            // without a case here is reported as Unknown.
            switch (instructionType)
            {
                case InstructionType.PutOnDevice:
                    return PutOnDevice;
                case InstructionType.TakeOffDevice:
                    return TakeOffDevice;
                case InstructionType.ChangingBattery:
                    return ChangingBattery;
                case InstructionType.TurningDeviceOnOff:
                    return TurningDeviceOnOff;
                case InstructionType.CleaningDevice:
                    return CleaningDevice;
                case InstructionType.CleaningDeviceSlimTube:
                    return CleaningDeviceSlimTube;
                case InstructionType.DeepCleaningDeviceSlimTube:
                    return DeepCleaningDeviceSlimTube;
                case InstructionType.CleaningDeviceRegularTube:
                    return CleaningDeviceRegularTube;
                case InstructionType.CleaningMicrophonePorts:
                    return CleaningMicrophonePorts;
                case InstructionType.ChangingProgramOrVolume:
                    return ChangingProgramOrVolume;
                case InstructionType.ChangingProgram:
                    return ChangingProgram;
                case InstructionType.ChangingVolume:
                    return ChangingVolume;
                case InstructionType.UsingCleanDryKit:
                    return UsingCleanDryKit;
                case InstructionType.ReplacingWaxGuard:
                    return ReplacingWaxGuard;
                case InstructionType.UsingTamperResistantBatteryDoor:
                    return UsingTamperResistantBatteryDoor;
                default:
                    return Unknown;
            }
        }

        /// <summary>
        /// Private labels reached only through FromProductId. Static auto-property initializers run
        /// in declaration order during type initialization, which finishes before any static method
        /// body runs, so declaring these below the switches that use them is harmless.
        /// </summary>
        static AnalyticEventLabel Jaltevia { get; } = new AnalyticEventLabel("uStream");
        static AnalyticEventLabel ComPilot { get; } = new AnalyticEventLabel("ComPilot");
        static AnalyticEventLabel UDirect3 { get; } = new AnalyticEventLabel("UDirect 3");
        static AnalyticEventLabel UDirect2 { get; } = new AnalyticEventLabel("UDirect 2");
        static AnalyticEventLabel UDirect { get; } = new AnalyticEventLabel("UDirect");

        /// <summary>
        /// Private labels reached only through FromInstructionType. In every entry the text equals
        /// the matching InstructionType member name; a new entry should follow the same rule.
        /// </summary>
        static AnalyticEventLabel PutOnDevice { get; } = new AnalyticEventLabel ("PutOnDevice");
        static AnalyticEventLabel TakeOffDevice { get; } = new AnalyticEventLabel ("TakeOffDevice");
        static AnalyticEventLabel ChangingBattery { get; } = new AnalyticEventLabel ("ChangingBattery");
        static AnalyticEventLabel TurningDeviceOnOff { get; } = new AnalyticEventLabel ("TurningDeviceOnOff");
        static AnalyticEventLabel CleaningDevice { get; } = new AnalyticEventLabel ("CleaningDevice");
        static AnalyticEventLabel CleaningDeviceSlimTube { get; } = new AnalyticEventLabel ("CleaningDeviceSlimTube");
        static AnalyticEventLabel DeepCleaningDeviceSlimTube { get; } = new AnalyticEventLabel ("DeepCleaningDeviceSlimTube");
        static AnalyticEventLabel CleaningDeviceRegularTube { get; } = new AnalyticEventLabel ("CleaningDeviceRegularTube");
        static AnalyticEventLabel CleaningMicrophonePorts { get; } = new AnalyticEventLabel ("CleaningMicrophonePorts");
        static AnalyticEventLabel ChangingProgramOrVolume { get; } = new AnalyticEventLabel ("ChangingProgramOrVolume");
        static AnalyticEventLabel ChangingProgram { get; } = new AnalyticEventLabel ("ChangingProgram");
        static AnalyticEventLabel ChangingVolume { get; } = new AnalyticEventLabel ("ChangingVolume");
        static AnalyticEventLabel UsingCleanDryKit { get; } = new AnalyticEventLabel ("UsingCleanDryKit");
        static AnalyticEventLabel ReplacingWaxGuard { get; } = new AnalyticEventLabel ("ReplacingWaxGuard");
        static AnalyticEventLabel UsingTamperResistantBatteryDoor { get; } = new AnalyticEventLabel ("UsingTamperResistantBatteryDoor");

        /// <summary>
        /// Private, so labels come only from the shared instances and factories above. The text
        /// goes through Guard.ArgumentNotNull and its result is stored.
        /// </summary>
        private AnalyticEventLabel (string label)
        {
            _label = Guard.ArgumentNotNull (label, "label");
        }

        /// <summary>
        /// Returns the stored text unchanged; for None this is the empty string.
        /// </summary>
        public override string ToString ()
        {
            return _label;
        }
    }
}
