/*
 * Converts a battery status from the WapLinkPlus RelayStreamer library into the app's Streamer
 * model BatteryStatus. Each library BatteryState maps to the model state of the same name, and the
 * battery level is passed through as is.
 */
using Norlebex.MobileApps.Core;
using StreamerModel = Norlebex.MobileApps.Model.Streamer;
using RelayStreamer = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    internal static class BatteryStatusExtensions
    {
        public static StreamerModel.BatteryStatus ToBatteryStatus(this RelayStreamer.BatteryStatus batteryStatus)
        {
            StreamerModel.BatteryState batteryState;
            // The guard rejects values outside the enum before the switch runs.
            Guard.ArgumentIsDefined(batteryStatus.BatteryState, "batteryStatus.BatteryState");
            // An explicit mapping rather than a numeric cast, so the two enums need not share
            // underlying values. The default branch throws for any defined value that has no case
            // here.
            switch (batteryStatus.BatteryState)
            {
                case RelayStreamer.BatteryState.High:
                    batteryState = StreamerModel.BatteryState.High;
                    break;
                case RelayStreamer.BatteryState.Low:
                    batteryState = StreamerModel.BatteryState.Low;
                    break;
                case RelayStreamer.BatteryState.Medium:
                    batteryState = StreamerModel.BatteryState.Medium;
                    break;
                case RelayStreamer.BatteryState.Off:
                    batteryState = StreamerModel.BatteryState.Off;
                    break;
                case RelayStreamer.BatteryState.ShutDown:
                    batteryState = StreamerModel.BatteryState.ShutDown;
                    break;
                default:
                    throw new System.ArgumentException("Unhandled BatteryState conversion.",
                        "batteryStatus.BatteryState");
            }

            return new StreamerModel.BatteryStatus(batteryState, batteryStatus.BatteryLevel);
        }
    }
}
