/*
 * Wraps the relay AIS control master protocol as an async API and passes its unrequested
 * notifications on as .NET events. Each request method follows the same steps: call
 * EnsureConnected, log, send through ProtectAsync with the shared configured timeout, then hand
 * the response status to EnsureSuccessfulResult. That method throws WapLinkPlusException on any
 * non-Ok status before any response data is read. Notifications flow the other way: the
 * constructor subscribes private handlers to ProtocolCtrlCallbacks, and each handler re-raises the
 * matching public event. OnDisconnectedRaised removes those subscriptions.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading.Tasks;
    using Core;
    using Core.Common.Events;
    using Core.Logging;
    using Core.Threading;
    using Norlebex.Wap.Papi.Protocols;
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.RelayAisControl;
    using Common;
    using Types;
    using Types.Internal;
    using VolumeDirection = Norlebex.MobileApps.WapLinkPlus.Protocols.Common.VolumeDirection;

    /// <summary>
    /// Each request here passes Configuration.WapLinkPlusTimeoutMilliseconds, so changing that one
    /// value changes the timeout of every AIS request sent by this class.
    /// </summary>
    internal sealed class RelayAisControlMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster, IRelayAisControlMasterCallbacks>, IRelayAisControlMaster
    {
        public RelayAisControlMaster(IRelayAisControlMasterEndpoint endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Subscriptions are made only here, so handlers removed on disconnect are not added
            // back by anything in this class for the same instance.
            RegisterCallbackEventHandler();
        }

        public override void OnDisconnectedRaised()
        {
            // The base disconnect handling runs first; only after it returns are the seven
            // forwarding handlers detached.
            base.OnDisconnectedRaised();
            UnregisterCallbackEventHandlers();
        }

        /// <inheritdoc />
        public async Task<IEnumerable<IAisDescriptor>> GetInfoForAllAisAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending GetAllAis Request");
            var response = await ProtectAsync(p => p.SendGetAllAisReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            // A null source list yields an empty sequence instead of throwing. Select is deferred,
            // so each enumeration of the result builds new AisDescriptor objects from the response
            // elements.
            return response.aisSources == null ? Enumerable.Empty<IAisDescriptor>() 
                                               : response.aisSources.Elements.Select(s => new AisDescriptor(s));
        }

        /// <inheritdoc />
        public async Task<string> GetAisNameAsync(byte aisId)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending GetAisName Request:{0}", aisId);
            var response = await ProtectAsync(p => p.SendGetAisNameReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId));

            EnsureSuccessfulResult(response.status);

            // The name arrives as raw bytes and is decoded as UTF-8; for example, bytes 0x41 0x42
            // give "AB". A null byte array gives an empty string.
            return response.name == null ? string.Empty 
                                         : Encoding.UTF8.GetString(response.name, 0, response.name.Length);
        }
        
        /// <inheritdoc />
        public async Task<IAisDescriptor> GetInfoForSingleAisAsync(byte aisId)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending GetAisSource Request:{0}", aisId);
            var response = await ProtectAsync(p => p.SendGetAisSourceReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId));

            EnsureSuccessfulResult(response.status);

            // The descriptor is built straight from the single source in the response, after the
            // status check has passed.
            return new AisDescriptor(response.aisSource);
        }

        /// <inheritdoc />
        public async Task ActivateAisAsync(byte aisId)
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Report, "Sending ActivateAis Request:{0}",aisId);
            var response = await ProtectAsync(p => p.SendAisSourceActivateReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId));

            EnsureSuccessfulResult(response.status);
        }

        /// <inheritdoc />
        public async Task DeactivateAisAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending DeactivateAis Request");
            var response = await ProtectAsync(p => p.SendAisSourceDeactivateReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);
        }

        public async Task InitiatePhoneCallActionAsync(byte aisId, PhoneCallAction action)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending PhoneCallAction Request. Id:{0} Action:{1}", aisId, action);
            // The caller's PhoneCallAction is converted to the protocol's action type before
            // sending. The response status has its own result type, which decides which
            // EnsureSuccessfulResult overload applies.
            var response = await ProtectAsync(p => p.SendPhoneCallActionReq(Configuration.WapLinkPlusTimeoutMilliseconds, aisId, action.ToPhoneCallActionType()));

            // Binds to the PhoneCallActionResult overload, so only
            // Ok passes.
            EnsureSuccessfulResult(response.status);
        }

        /// <inheritdoc />
        public async Task ChangeVolumeAsync(VolumeDirection volumeDirection)
        {
            // Only Up and Down are handled. Each delegates to a private helper that does its own
            // connection check, so an unknown value throws here before any connection check or
            // request takes place.
            switch (volumeDirection)
            {
                case VolumeDirection.Up:
                    await SendAisVolumeUpReq();
                    break;
                case VolumeDirection.Down:
                    await SendAisVolumeDownReq();
                    break;
                default:
                    // Reached for any enum value outside Up and Down, for example one produced by
                    // a cast from an integer; the message includes that value.
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unknown volume direction of {0}", volumeDirection));
            }
        }

        /// <inheritdoc />
        public async Task<bool> IsStreamingEnabledAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending IsStreamingEnabled Request");
            var response = await ProtectAsync(p => p.SendIsStreamingEnabledReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            // The flag is read only after the status check, so a failed response throws instead of
            // returning false.
            return response.enabled;
        }
        
        /// <summary>
        /// Each of these events is raised only by the private forwarding handlers below, and only
        /// while they are subscribed to ProtocolCtrlCallbacks.
        /// </summary>
        public event EventHandler<EventArgs<byte>> AisAdded;

        public event EventHandler<EventArgs<byte>> AisRemoved;

        public event EventHandler<EventArgs<byte>> AisCapabilityChanged;

        public event EventHandler<EventArgs<IAisStateDescriptor>> AisStateChanged;

        public event EventHandler MaximumBluetoothDevicesExceeded;

        public event EventHandler StreamingEnabled;

        public event EventHandler StreamingDisabled;

        private async Task SendAisVolumeUpReq()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending AIS VolumeUp Request");
            var response = await ProtectAsync(p => p.SendAisVolumeUpReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);
        }

        private async Task SendAisVolumeDownReq()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending AIS VolumeDown Request");
            var response = await ProtectAsync(p => p.SendAisVolumeDownReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// CallerMemberName fills in the calling method's name, so a failure in GetAisNameAsync
        /// reports "GetAisNameAsync responded with failure.". For volume changes, the name reported
        /// is SendAisVolumeUpReq or SendAisVolumeDownReq, not ChangeVolumeAsync.
        /// </summary>
        private void EnsureSuccessfulResult(Result result, [CallerMemberName] string callerName = null)
        {
            // callerName can only be null here if a caller passes null explicitly, overriding the
            // compiler-supplied name.
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != Result.Ok)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        /// <summary>
        /// Kept separate from the Result overload because phone call responses use
        /// PhoneCallActionResult; the failure message is built the same way.
        /// </summary>
        private void EnsureSuccessfulResult(PhoneCallActionResult result, [CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != PhoneCallActionResult.Ok)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        #region Callback event handler

        /// <summary>
        /// Registers the event handler to receive callbacks specific to this master protocol.
        /// </summary>
        private void RegisterCallbackEventHandler()
        {
            // This list must stay in step with UnregisterCallbackEventHandlers. A handler added
            // here but not removed there would keep forwarding events after a disconnect.
            ProtocolCtrlCallbacks.AisAdded += OnAisAdded;
            ProtocolCtrlCallbacks.AisRemoved += OnAisRemoved;
            ProtocolCtrlCallbacks.AisCapabilityChanged += OnAisCapabilityChanged;
            ProtocolCtrlCallbacks.AisStateChanged += OnAisStateChanged;
            ProtocolCtrlCallbacks.MaximumBluetoothDevicesExceeded += OnMaximumBluetoothDevicesExceeded;
            ProtocolCtrlCallbacks.StreamingEnabled += OnStreamingEnabled;
            ProtocolCtrlCallbacks.StreamingDisabled += OnStreamingDisabled;
        }

        /// <summary>
        /// Unregisters the registered event handler from this protocol.
        /// </summary>
        private void UnregisterCallbackEventHandlers()
        {
            // Removes exactly the handlers added in RegisterCallbackEventHandler; removing a
            // handler that is not attached has no effect on a C# event.
            ProtocolCtrlCallbacks.AisAdded -= OnAisAdded;
            ProtocolCtrlCallbacks.AisRemoved -= OnAisRemoved;
            ProtocolCtrlCallbacks.AisCapabilityChanged -= OnAisCapabilityChanged;
            ProtocolCtrlCallbacks.AisStateChanged -= OnAisStateChanged;
            ProtocolCtrlCallbacks.MaximumBluetoothDevicesExceeded -= OnMaximumBluetoothDevicesExceeded;
            ProtocolCtrlCallbacks.StreamingEnabled -= OnStreamingEnabled;
            ProtocolCtrlCallbacks.StreamingDisabled -= OnStreamingDisabled;
        }

        /// <summary>
        /// Each forwarder re-raises with this instance as sender in place of the original sender,
        /// and passes the same event argument object through unchanged.
        /// </summary>
        private void OnAisAdded(object sender, EventArgs<byte> e)
        {
            AisAdded.Notify(this, e);
        }
        private void OnAisRemoved(object sender, EventArgs<byte> e)
        {
            AisRemoved.Notify(this, e);
        }

        private void OnAisCapabilityChanged(object sender, EventArgs<byte> e)
        {
            AisCapabilityChanged.Notify(this, e);
        }

        /// <summary>
        /// The state descriptor from the callback is handed on as is; no new descriptor is built
        /// here, unlike the request methods that wrap responses in AisDescriptor.
        /// </summary>
        private void OnAisStateChanged(object sender, EventArgs<IAisStateDescriptor> e)
        {
            AisStateChanged.Notify(this, e);
        }

        private void OnMaximumBluetoothDevicesExceeded(object sender, System.EventArgs e)
        {
            MaximumBluetoothDevicesExceeded.Notify(this, e);
        }

        /// <summary>
        /// StreamingEnabled and StreamingDisabled are raised as separate events rather than one
        /// event with a flag; IsStreamingEnabledAsync gives the same state on request.
        /// </summary>
        private void OnStreamingEnabled(object sender, System.EventArgs e)
        {
            StreamingEnabled.Notify(this, e);
        }

        private void OnStreamingDisabled(object sender, System.EventArgs e)
        {
            StreamingDisabled.Notify(this, e);
        }
        #endregion
    }
}
