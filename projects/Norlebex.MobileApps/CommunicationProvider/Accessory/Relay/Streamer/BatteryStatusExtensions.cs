/*
 * Converts a battery status reported by the streamer protocol into the app's model battery status.
 * The state enum is mapped case by case, and the level is carried over unchanged.
 */
using Norlebex.MobileApps.Core;
using WapLinkPlusTypes = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using ModelTypes = Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    internal static class BatteryStatusExtensions
    {
        public static ModelTypes.BatteryStatus ToBatteryStatus(this WapLinkPlusTypes.BatteryStatus batteryStatus)
        {
            // This rejects values that are not defined in the protocol enum. The default branch
            // below still throws for a defined state that has no case here.
            Guard.ArgumentIsDefined(batteryStatus.BatteryState, "batteryStatus.BatteryState");

            ModelTypes.BatteryState batteryState;
            switch (batteryStatus.BatteryState)
            {
                case WapLinkPlusTypes.BatteryState.Unknown:
                    batteryState = ModelTypes.BatteryState.Unknown;
                    break;
                case WapLinkPlusTypes.BatteryState.VeryLow:
                    batteryState = ModelTypes.BatteryState.VeryLow;
                    break;
                case WapLinkPlusTypes.BatteryState.Full:
                    batteryState = ModelTypes.BatteryState.Charging;
                    break;
                case WapLinkPlusTypes.BatteryState.Medium:
                    batteryState = ModelTypes.BatteryState.Medium;
                    break;
                case WapLinkPlusTypes.BatteryState.Low:
                    batteryState = ModelTypes.BatteryState.Low;
                    break;
                default:
                    // This is reached only by a defined protocol state that the switch does not
                    // list; it throws instead of guessing a model state.
                    throw new System.ArgumentException("Unhandled BatteryState conversion.", "batteryStatus.BatteryState");
            }

            // BatteryLevel is copied as is, with no scaling or range check.
            return new ModelTypes.BatteryStatus(batteryState, batteryStatus.BatteryLevel);
        }
    }
}
