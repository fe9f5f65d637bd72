using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types.Internal;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayAisControl;
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using EventArgs = System.EventArgs;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl
{
    /// <summary>
    /// Implementation of RAC master callbacks. 
    /// </summary>
    internal sealed class RelayAisControlMasterCallbacks : Norlebex.Wap.Papi.Protocols.IRelayAisControlMasterCallbacks, IRelayAisControlMasterCallbacks
    {
        /// <summary>
        /// Each AIS change event carries only the source id byte from the indication; subscribers
        /// must query the state or capabilities themselves.
        /// </summary>
        public event EventHandler<EventArgs<byte>> AisAdded;
        public event EventHandler<EventArgs<byte>> AisRemoved;
        public event EventHandler<EventArgs<byte>> AisCapabilityChanged;
        /*
* Disable CS1587, the following comment has been taken from API Guide
         */
#pragma warning disable 1587
        /// <summary>
        /// Callback to inform the peer about an change.
        /// Not implemented for P2P Roles
        /// 
        /// <param name="sender">Related derived protocol</param>
        /// <param name="msg">Indication argument</param>
        /// </summary>
        /// <remarks>
        /// Some examples of why this callback might be invoked are:
        /// 
        /// ChangeReason.AisAdded - The AIS is pairing
        /// ChangeReason.AisRemoved - The AIS has unpaired
        /// ChangeReason.AisCapabilityChanged - The AIS has changed its capabilities
        /// 
        /// This list is not exhaustive.
        /// </remarks>
#pragma warning restore 1587
        public void AisChangeInd(Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster sender, AisChangeInd msg)
        {
            LogService.Log(this, LogSeverity.Debug, "Received notification that AIS {0} changed due to: {1}", msg.aisSourceId, msg.changeReason);

            // Every reason fires at most one event. A reason not listed here is only logged as a
            // warning and raises nothing, so a new ChangeReason needs its own case and event.
            switch(msg.changeReason)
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

                default /*Not supported*/:
                    LogService.Log(this, LogSeverity.Warning, "Received unknown AIS change notification {0}", msg.changeReason);
                    break;
            }
        }

        public event EventHandler<EventArgs<IAisStateDescriptor>> AisStateChanged;
        /*
         * Disable CS1587, the following comment has been taken from API Guide
         */
#pragma warning disable 1587
        /// <summary>
        /// Callback to inform about a state change of the AIS.
        /// After receiving this callback a new status can be retrieved using 'Available Interface Status Get'
        /// Not implemented for P2P Roles
        /// 
        /// <param name="sender">Related derived protocol</param>
        /// <param name="msg">Indication argument</param>
        /// </summary>
        /// <remarks>
        /// If the master receives this message it must request the slave's actual state 
        /// from the slave using the AisStateGetRequest message.
        /// </remarks>
#pragma warning restore 1587
        public void AisStateChangeInd(Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster sender, AisStateChangeInd msg)
        {
            LogService.Log(this, LogSeverity.Debug, "Received notification that AIS of {0} had state changed to: [{1}:{2}]", msg.aisSourceId, msg.newSourceState, msg.newHfpState);
            // The raw source and hands-free states are converted into the app's own types before
            // the event is raised, so subscribers never see the protocol enums.
            AisStateChanged.Notify(this, new EventArgs<IAisStateDescriptor>(new AisStateDescriptor(msg.aisSourceId,msg.newSourceState.ToAisState(), msg.newHfpState.ToAisHandsFreeProfileState())));
        }

        public event EventHandler MaximumBluetoothDevicesExceeded;
        /*
* Disable CS1587, the following comment has been taken from API Guide
         */
#pragma warning disable 1587
        /// <summary>
        /// None P2P role, Master only:
        /// Callback to inform about a Master's maximum number of spp devices has been exceeded and the latest pairing got overwritten
        /// 
        /// <param name="sender">Related derived protocol</param>
        /// <param name="msg">Indication argument</param>
        /// </summary>
#pragma warning restore 1587
        public void BTMaxDeviceInd(Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster sender, BTMaxDeviceInd msg)
        {
            // The source id is passed to the log call but the format string has no placeholder, so
            // it never shows in the log.
            LogService.Log(this, LogSeverity.Debug, "Received notification that maximum number of BT devices has been paired", msg.aisSourceId);
            // This event carries no source id. Subscribers only learn that the limit was hit, not
            // which pairing was overwritten.
            MaximumBluetoothDevicesExceeded.Notify(this, EventArgs.Empty);
        }

        public event EventHandler StreamingEnabled;
        public event EventHandler StreamingDisabled;
        /*
* Disable CS1587, the following comment has been taken from API Guide
         */
#pragma warning disable 1587
        /// <summary>
        /// Indicates that the audio streaming source is either enabled or disabled.
        /// 
        /// If true, the OS supports audio streaming and sources and sinks will show up if connected.
        /// If false, audio is not routed to the paired hearing devices even if they are connected.
        /// 
        /// <param name="sender">Related derived protocol</param>
        /// <param name="msg">Indication argument</param>
        /// </summary>
#pragma warning restore 1587
        public void StreamingEnabledInd(Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster sender, StreamingEnabledInd msg)
        {
            // Anything other than false counts as enabled, so exactly one of the two streaming
            // events fires for each indication.
            if(msg.enabled == false)
            {
                LogService.Log(this, LogSeverity.Debug, "Received notification that streaming is no longer enabled.");
                StreamingDisabled.Notify(this, EventArgs.Empty);
            }
            else
            {
                LogService.Log(this, LogSeverity.Debug, "Received notification that streaming is now enabled.");
                StreamingEnabled.Notify(this, EventArgs.Empty);
            }
        }
    }

}
