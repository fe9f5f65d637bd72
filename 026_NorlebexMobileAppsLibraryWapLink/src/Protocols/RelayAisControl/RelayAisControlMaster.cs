/*
 * Exposes the master side of a relay AIS control protocol to the rest of the library. Each request
 * method checks the connection, logs, sends one request through ProtectAsync with the configured
 * WapLinkPlus timeout, and turns a non-success status into a WapLinkPlusException before reading
 * any other response field. Responses are mapped into library types: AisDescriptor objects, UTF-8
 * strings and a bool. Notifications from ProtocolCtrlCallbacks are re-raised as this class's own
 * events with this object as sender. Those handlers are attached in the constructor and detached
 * when the disconnect notification arrives.
 */
namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types.Internal;
    using Norlebex.Wap.Papi.Protocols;
    using Norlebex.Wap.Papi.Protocols.Common;

    using RsAisControlResult = Norlebex.Wap.Papi.Protocols.RelayAisControl.Result;
    using RsAisPhoneCallActionResult = Norlebex.Wap.Papi.Protocols.RelayAisControl.PhoneCallActionResult;
    using RsGetAllAisRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.GetAllAisRsp;
    using RsGetAisNameRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.GetAisNameRsp;
    using RsGetAisSourceRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.GetAisSourceRsp;
    using RsPhoneCallActionRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.PhoneCallActionRsp;
    using RsAisSourceActivateRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.AisSourceActivateRsp;
    using RsAisSourceDeactivateRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.AisSourceDeactivateRsp;
    using RsAisVolumeDownRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.AisVolumeDownRsp;
    using RsAisVolumeUpRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.AisVolumeUpRsp;
    using RsIsStreamingEnabledRsp = Norlebex.Wap.Papi.Protocols.RelayAisControl.IsStreamingEnabledRsp;
    using VolumeDirection = Norlebex.MobileApps.Model.Common.VolumeDirection;

    /// <summary>
    /// The master role of the AIS Control protocol (RS : Remote settings)
    /// </summary>
    /// <remarks>
    /// Does not provide launch consent protection, as that cannot be done on Master side
    /// </remarks>
    internal sealed class RelayAisControlMaster
        : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster, IRelayAisControlMasterCallbacks>,
          IRelayAisControlMaster
    {
        /// <summary>
        /// Callback forwarding starts here, before any request is sent, and lasts until
        /// OnDisconnectedRaised removes the handlers; the endpoint, lock and protector are handed
        /// to the base protocol unchanged.
        /// </summary>
        public RelayAisControlMaster(IRelayAisControlMasterEndpoint endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector) : base(endpoint, wapLock, protector)
        {
            this.RegisterCallbackEventHandler();
        }

        /// <summary>
        /// After this runs, callbacks raised on ProtocolCtrlCallbacks no longer reach subscribers
        /// of this object's events.
        /// </summary>
        public override void OnDisconnectedRaised()
        {
            base.OnDisconnectedRaised();

            // to avoid memory leaks
            this.UnregisterCallbackEventHandlers();
        }

        #region IMasterProtocol

        public async Task<IEnumerable<IAisDescriptor>> GetInfoForAllAisAsync()
        {
            // The connection is checked before anything is logged or sent, so a disconnected
            // master never issues the request.
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending GetAllAis Request");
            RsGetAllAisRsp response = await this.ProtectAsync(p => p.SendGetAllAisReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            // On a failed status this throws a WapLinkPlusException whose message names
            // GetInfoForAllAisAsync, supplied by CallerMemberName, and the source list is never
            // read.
            this.EnsureSuccessfulResult(response.status);

            // A null source list yields an empty sequence rather than null. Select is lazy, so
            // AisDescriptor objects are built each time the caller enumerates the result, not
            // here.
            return response.aisSources == null ? Enumerable.Empty<IAisDescriptor>() : response.aisSources.Elements.Select(s => new AisDescriptor(s));
        }

        public async Task<string> GetAisNameAsync(byte aisId)
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending GetAisName Request:{0}", aisId);
            RsGetAisNameRsp response = await this.ProtectAsync(p => p.SendGetAisNameReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId));
            this.EnsureSuccessfulResult(response.status);

            // The name arrives as raw bytes and is decoded as UTF-8, so bytes 0x41 0x42 become
            // "AB". A null array gives an empty string, never null.
            return response.name == null ? string.Empty : Encoding.UTF8.GetString(response.name, 0, response.name.Length);
        }

        public async Task<IAisDescriptor> GetInfoForSingleAisAsync(byte aisId)
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending GetAisSource Request:{0}", aisId);
            RsGetAisSourceRsp response = await this.ProtectAsync(p => p.SendGetAisSourceReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId));
            this.EnsureSuccessfulResult(response.status);

            return new AisDescriptor(response.aisSource);
        }

        public async Task ActivateAisAsync(byte aisId)
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending ActivateAis Request:{0}", aisId);
            RsAisSourceActivateRsp response = await this.ProtectAsync(p => p.SendAisSourceActivateReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId));
            this.EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// Unlike activation, no AIS id is sent; the request carries only the timeout.
        /// </summary>
        public async Task DeactivateAisAsync()
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending DeactivateAis Request");
            RsAisSourceDeactivateRsp response = await this.ProtectAsync(p => p.SendAisSourceDeactivateReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            this.EnsureSuccessfulResult(response.status);
        }

        /// <see cref="IRelayAisControlMaster.InitiatePhoneCallActionAsync"/>
        public async Task InitiatePhoneCallActionAsync(byte aisId, PhoneCallAction action)
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending PhoneCallAction Request. Id:{0} Action:{1}", aisId, action);
            // The library's PhoneCallAction is converted to the protocol's action type by
            // ToPhoneCallActionType before sending.
            RsPhoneCallActionRsp response = await this.ProtectAsync(p => p.SendPhoneCallActionReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId, action.ToPhoneCallActionType()));
            // The status here is a PhoneCallActionResult, so the second EnsureSuccessfulResult
            // overload handles it.
            this.EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// No connection check is made here because each private volume sender makes its own.
        /// </summary>
        public async Task ChangeVolumeAsync(VolumeDirection volumeDirection)
        {
            switch (volumeDirection)
            {
                case VolumeDirection.Down:
                    await this.SendAisVolumeDownReq();
                    break;
                case VolumeDirection.Up:
                    await this.SendAisVolumeUpReq();
                    break;
                default:
                    // Any value other than Down or Up throws, formatted with the invariant
                    // culture; an undefined cast value such as 7 gives "Unknown volume direction
                    // of 7".
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unknown volume direction of {0}", volumeDirection));
            }
        }

        public async Task<bool> IsStreamingEnabledAsync()
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending IsStreamingEnabled Request");
            RsIsStreamingEnabledRsp response = await this.ProtectAsync(p => p.SendIsStreamingEnabledReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            this.EnsureSuccessfulResult(response.status);

            // The flag is read only after the status check, so a failed response never returns a
            // misleading false.
            return response.enabled;
        }

        #region IRelayAisControlMasterCallbacks callback implementation

        /// <summary>
        /// Raised by OnAisAdded; the byte payload from the protocol callback is passed on
        /// unchanged.
        /// </summary>
        public event EventHandler<EventArgs<byte>> AisAdded;

        public event EventHandler<EventArgs<byte>> AisRemoved;

        public event EventHandler<EventArgs<byte>> AisCapabilityChanged;

        /// <summary>
        /// Carries the IAisStateDescriptor received from the protocol callback as its payload.
        /// </summary>
        public event EventHandler<EventArgs<IAisStateDescriptor>> AisStateChanged;

        /// <summary>
        /// This and the two streaming events carry no payload; their handlers receive the EventArgs
        /// that came with the callback.
        /// </summary>
        public event EventHandler MaximumBluetoothDevicesExceeded;

        public event EventHandler StreamingEnabled;

        public event EventHandler StreamingDisabled;

        /// <summary>
        /// Used only by ChangeVolumeAsync for VolumeDirection.Up; the failure message names
        /// SendAisVolumeUpReq, the method that made the check.
        /// </summary>
        private async Task SendAisVolumeUpReq()
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending AIS VolumeUp Request");
            RsAisVolumeUpRsp response = await this.ProtectAsync(p => p.SendAisVolumeUpReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            this.EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// Used only by ChangeVolumeAsync for VolumeDirection.Down; it follows the same check, log,
        /// send and status steps as the Up sender.
        /// </summary>
        private async Task SendAisVolumeDownReq()
        {
            this.EnsureConnected();

            LogService.Log(this, LogSeverity.Info, "Sending AIS VolumeDown Request");
            RsAisVolumeDownRsp response = await this.ProtectAsync(p => p.SendAisVolumeDownReq(Configuration.WapLinkPlusTimeoutMilliseconds));
            this.EnsureSuccessfulResult(response.status);
        }

        #endregion

        #endregion

        #region Helper methods

        /// <summary>
        /// CallerMemberName fills callerName, so a failed ActivateAisAsync throws "ActivateAisAsync
        /// responded with failure." The guard matters only if a caller passes null explicitly. Only
        /// SUCCESS passes; every other status throws.
        /// </summary>
        private void EnsureSuccessfulResult(RsAisControlResult result, [CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != RsAisControlResult.SUCCESS)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        /// <summary>
        /// Overload for phone call action statuses; it follows the same rule and message format as
        /// the general result overload.
        /// </summary>
        private void EnsureSuccessfulResult(RsAisPhoneCallActionResult result, [CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != RsAisPhoneCallActionResult.SUCCESS)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        #endregion

        #region event handling

        /// <summary>
        /// Must stay an exact mirror of UnregisterCallbackEventHandlers. Removal matches on the
        /// same method groups, so a handler added here but not removed there stays attached to
        /// ProtocolCtrlCallbacks after disconnect.
        /// </summary>
        private void RegisterCallbackEventHandler()
        {
            this.ProtocolCtrlCallbacks.AisAdded += this.OnAisAdded;
            this.ProtocolCtrlCallbacks.AisRemoved += this.OnAisRemoved;
            this.ProtocolCtrlCallbacks.AisCapabilityChanged += this.OnAisCapabilityChanged;
            this.ProtocolCtrlCallbacks.AisStateChanged += this.OnAisStateChanged;
            this.ProtocolCtrlCallbacks.MaximumBluetoothDevicesExceeded += this.OnMaximumBluetoothDevicesExceeded;
            this.ProtocolCtrlCallbacks.StreamingEnabled += this.OnStreamingEnabled;
            this.ProtocolCtrlCallbacks.StreamingDisabled += this.OnStreamingDisabled;
        }

        /// <summary>
        /// Unsubscribes the same seven handlers that RegisterCallbackEventHandler added.
        /// </summary>
        private void UnregisterCallbackEventHandlers()
        {
            this.ProtocolCtrlCallbacks.AisAdded -= this.OnAisAdded;
            this.ProtocolCtrlCallbacks.AisRemoved -= this.OnAisRemoved;
            this.ProtocolCtrlCallbacks.AisCapabilityChanged -= this.OnAisCapabilityChanged;
            this.ProtocolCtrlCallbacks.AisStateChanged -= this.OnAisStateChanged;
            this.ProtocolCtrlCallbacks.MaximumBluetoothDevicesExceeded -= this.OnMaximumBluetoothDevicesExceeded;
            this.ProtocolCtrlCallbacks.StreamingEnabled -= this.OnStreamingEnabled;
            this.ProtocolCtrlCallbacks.StreamingDisabled -= this.OnStreamingDisabled;
        }

        /// <summary>
        /// Each forwarder passes this object as sender together with the original event args, so
        /// subscribers see the master rather than the callback source.
        /// </summary>
        private void OnAisAdded(object sender, EventArgs<byte> e)
        {
            this.AisAdded.Notify(this, e);
        }

        private void OnAisRemoved(object sender, EventArgs<byte> e)
        {
            this.AisRemoved.Notify(this, e);
        }

        private void OnAisCapabilityChanged(object sender, EventArgs<byte> e)
        {
            this.AisCapabilityChanged.Notify(this, e);
        }

        /// <summary>
        /// Forwards the state descriptor received from the protocol callback to AisStateChanged
        /// subscribers.
        /// </summary>
        private void OnAisStateChanged(object sender, EventArgs<IAisStateDescriptor> e)
        {
            this.AisStateChanged.Notify(this, e);
        }

        /// <summary>
        /// Forwards the callback's EventArgs to MaximumBluetoothDevicesExceeded subscribers with
        /// this object as sender.
        /// </summary>
        private void OnMaximumBluetoothDevicesExceeded(object sender, EventArgs e)
        {
            this.MaximumBluetoothDevicesExceeded.Notify(this, e);
        }

        /// <summary>
        /// StreamingEnabled and StreamingDisabled come from separate callbacks and are forwarded
        /// independently, so ordering between them follows the order in which the callbacks arrive.
        /// </summary>
        private void OnStreamingEnabled(object sender, EventArgs e)
        {
            this.StreamingEnabled.Notify(this, e);
        }

        private void OnStreamingDisabled(object sender, EventArgs e)
        {
            this.StreamingDisabled.Notify(this, e);
        }

        #endregion
    }
}
