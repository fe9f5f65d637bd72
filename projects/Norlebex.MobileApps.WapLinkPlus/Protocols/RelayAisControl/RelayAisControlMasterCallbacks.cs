/*
 * Turns indications from the protocol layer's AIS control master into typed .NET events. Each
 * callback logs the message and then raises at most one event. AisChangeInd picks its event by
 * change reason, AisStateChangeInd converts both reported states into a descriptor, and
 * StreamingEnabledInd picks between two events by a flag. The class keeps no state of its own
 * beyond its event subscriptions.
 */
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types.Internal;
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using static Norlebex.Wap.Papi.Protocols.RelayAisControl;
using Papi = Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
    internal sealed class RelayAisControlMasterCallbacks : Papi.IRelayAisControlMasterCallbacks, IRelayAisControlMasterCallbacks
    {
        public event EventHandler<EventArgs<byte>> AisAdded;
        public event EventHandler<EventArgs<byte>> AisRemoved;
        public event EventHandler<EventArgs<byte>> AisCapabilityChanged;

        public event EventHandler<EventArgs<IAisStateDescriptor>> AisStateChanged;
        public event EventHandler MaximumBluetoothDevicesExceeded;
        public event EventHandler StreamingEnabled;
        public event EventHandler StreamingDisabled;
        

        /// <summary>
        /// Raises one of three events, each carrying only the source id; which one is chosen by the
        /// change reason.
        /// </summary>
        public void AisChangeInd(Papi.IRelayAisControlMaster sender, AisChangeInd msg)
	    {
            LogService.Log(this, LogSeverity.Report, "Received notification that AIS {0} changed due to: {1}", msg.aisSourceId,msg.changeReason);

            switch (msg.changeReason)
            {
                case ChangeReason.AisAdded:
                    AisAdded.Notify(this, new EventArgs<byte>(msg.aisSourceId));
                    break;
                case ChangeReason.AisRemoved:
                    AisRemoved.Notify(this, new EventArgs<byte>(msg.aisSourceId)); 
                    break;
                case ChangeReason.AisCapabilityChanged:
                    AisCapabilityChanged.Notify(this, new EventArgs<byte>(msg.aisSourceId));
                    break;

                // A reason outside the three handled cases is logged as an error and raises no
                // event, so subscribers never see it.
                default:
                    LogService.Log(this, LogSeverity.Error, "Received unknown AIS change notification {0}", msg.changeReason);
                    break;
            }
        }

        public void AisStateChangeInd(Papi.IRelayAisControlMaster sender, AisStateChangeInd msg)
	    {
            LogService.Log(this, LogSeverity.Report, "Received notification that AIS of {0} had state changed to: [{1}:{2}]", msg.aisSourceId,msg.newSourceState,msg.newHfpState);

            // Both protocol states are converted to the app's own enum types before the descriptor
            // is built, so subscribers never depend on the protocol layer's types.
            AisStateChanged.Notify(this, new EventArgs<IAisStateDescriptor>(new AisStateDescriptor(msg.aisSourceId,msg.newSourceState.ToAisState(),msg.newHfpState.ToAisHandsFreeProfileState())));
        }

        public void BTMaxDeviceInd(Papi.IRelayAisControlMaster sender, BTMaxDeviceInd msg)
	    {
            LogService.Log(this, LogSeverity.Report, "Received notification that maximum number of BT devices has been paired", msg.aisSourceId);

            // The event carries no source id, only EventArgs.Empty.
            MaximumBluetoothDevicesExceeded.Notify(this, EventArgs.Empty);
	    }
      
        public void StreamingEnabledInd(Papi.IRelayAisControlMaster sender, StreamingEnabledInd msg)
	    {
            // Exactly one of the two events fires per indication: false raises StreamingDisabled
            // and true raises StreamingEnabled.
            if (!msg.enabled)
            {
                LogService.Log(this, LogSeverity.Report, "Received notification that streaming is no longer enabled.");
                
                StreamingDisabled.Notify(this, EventArgs.Empty);
            }
            else
            {
                LogService.Log(this, LogSeverity.Report, "Received notification that streaming is now enabled.");

                StreamingEnabled.Notify(this, EventArgs.Empty);
            }
        }
    }
}
