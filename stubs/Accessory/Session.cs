// Stand-in for the streamer firmware's WapLinkPlus slave: one Bluetooth connection, served with the
// protocol library's own slave client and slave protocol classes (080) over 079's StreamTransport.
using System;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Accessory
{
    internal sealed partial class Session : IRelayVersionSlaveCallbacks, IRelayStreamerInfoSlaveCallbacks, IDisposable
    {
        private sealed class SlaveLog : ILog
        {
            public void DebugFormat(string format, params object[] args) { }
            public void Info(string message, Exception ex = null) { }
            public void InfoFormat(string format, params object[] args) { }
            public void Warn(string message, Exception ex = null) { Console.Error.WriteLine("accessory: " + message + (ex != null ? " " + ex.Message : string.Empty)); }
            public void WarnFormat(string format, params object[] args) { Console.Error.WriteLine("accessory: " + string.Format(format, args)); }
        }

        private readonly StandInStreamer _device;
        private readonly DuplexStream _stream;
        private readonly WapLinkPlusClient _client;
        private readonly IRelayStreamer_2Slave _streamer;
        private readonly IRelayHiRemoteControl_2Slave _remoteControl;
        private readonly IRelayAisControlSlave _aisControl;

        public Session(StandInStreamer device, DuplexStream stream)
        {
            _device = device;
            _stream = stream;
            _client = new WapLinkPlusClient(new StreamTransport(stream), new SlaveLog(), new ExceptionFactory(), ClientRole.Slave, 1000, 1000, 1000, false);
            _client.Run<IRelayVersionSlave>(0, this);
            _client.Run<IRelayStreamerInfoSlave>(0, this);
            _streamer = _client.Run<IRelayStreamer_2Slave>(0, this);
            _remoteControl = _client.Run<IRelayHiRemoteControl_2Slave>(0, this);
            _aisControl = _client.Run<IRelayAisControlSlave>(0, this);
            _client.Start();
        }

        public bool RemoteConnected => _client.RemoteConnected;

        public void Dispose()
        {
            _stream.Break();
            _client.Dispose();
        }

        void IRelayVersionSlaveCallbacks.GetApiVersionReq(IRelayVersionSlave sender, RelayVersion.GetApiVersionReq msg)
        {
            var version = _device.ApiVersion;
            sender.SendGetApiVersionRsp(msg.sequenceId, (byte)version.Major, (byte)version.Minor, (byte)version.Build);
        }

        void IRelayStreamerInfoSlaveCallbacks.GetTypeVersionReq(IRelayStreamerInfoSlave sender, RelayStreamerInfo.GetTypeVersionReq msg)
        {
            sender.SendGetTypeVersionRsp(msg.sequenceId, RelayStreamerInfo.Result.Ok,
                StandInStreamer.Fixed(System.Text.Encoding.ASCII.GetBytes(_device.Name), 60),
                StandInStreamer.Fixed(System.Text.Encoding.ASCII.GetBytes(_device.ApiVersion.ToString()), 40));
        }

        void IRelayStreamerInfoSlaveCallbacks.GetUniqueIdReq(IRelayStreamerInfoSlave sender, RelayStreamerInfo.GetUniqueIdReq msg)
        {
            sender.SendGetUniqueIdRsp(msg.sequenceId, RelayStreamerInfo.Result.Ok, _device.UniqueId());
        }

        /// <summary>Indications go out only on a link the app has opened.</summary>
        private static bool CanIndicate(IProtocolCtrl protocol)
        {
            return protocol.IsRunning;
        }
    }
}
