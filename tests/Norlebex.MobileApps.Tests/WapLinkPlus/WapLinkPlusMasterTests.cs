using System;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;
using Xunit;
using IRelayVersionMaster = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayVersion.IRelayVersionMaster;

namespace Norlebex.MobileApps.Tests.WapLinkPlus
{
    [Collection(AppCollection.Name)]
    public class WapLinkPlusMasterTests
    {
        private sealed class Slave : IRelayVersionSlaveCallbacks, IRelayHiRemoteControl_2SlaveCallbacks
        {
            public readonly TaskCompletionSource<RelayHiRemoteControl_2.SetProgramReq> ProgramSet = new TaskCompletionSource<RelayHiRemoteControl_2.SetProgramReq>();
            public void GetApiVersionReq(IRelayVersionSlave s, RelayVersion.GetApiVersionReq m) => s.SendGetApiVersionRsp(m.sequenceId, 2, 1, 5);
            public void SetProgramReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.SetProgramReq m)
            {
                s.SendSetProgramRsp(m.sequenceId, RelayHiRemoteControl_2.Result.Ok);
                ProgramSet.TrySetResult(m);
            }
            public void VolumeUpReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.VolumeUpReq m) { }
            public void VolumeDownReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.VolumeDownReq m) { }
            public void SetVolumeReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.SetVolumeReq m) { }
            public void MicMuteReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.MicMuteReq m) { }
            public void MicUnmuteReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.MicUnmuteReq m) { }
            public void SetZoomReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.SetZoomReq m) { }
            public void SetProgramNextReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.SetProgramNextReq m) { }
            public void SendBeepReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.SendBeepReq m) { }
            public void BalanceIndexUpReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.BalanceIndexUpReq m) { }
            public void BalanceIndexDownReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.BalanceIndexDownReq m) { }
            public void SetBalanceIndexReq(IRelayHiRemoteControl_2Slave s, RelayHiRemoteControl_2.SetBalanceIndexReq m) { }
        }

        [Fact]
        public async Task TheMasterFindsTheSlavesProtocolsPingsChangesAProgramAndSeesTheStreamEnd()
        {
            MainThreadDispatcher.Initialize(new PoolDispatcher());
            EventTaskHelpers.Initialize(new EventHandlerFactory());
            var (masterEnd, slaveEnd) = DuplexStream.CreatePair();
            var callbacks = new Slave();
            var log = new SilentLog();
            using (var slave = new WapLinkPlusClient(new StreamTransport(slaveEnd), log, log, ClientRole.Slave))
            {
                slave.Run<IRelayVersionSlave>(0, callbacks);
                slave.Run<IRelayHiRemoteControl_2Slave>(0, callbacks);
                var master = WapLinkPlusMasterFactory.Create(masterEnd);
                var disconnected = new TaskCompletionSource<bool>();
                master.Disconnected += (s, e) => disconnected.TrySetResult(true);

                await master.ConnectAsync(CancellationToken.None);
                Assert.True(master.IsProtocolSupported<IRelayHiRemoteControlMaster2>());
                Assert.False(master.IsProtocolSupported<IRelayStreamerMaster2>());
                await master.PingAsync();
                Assert.Equal(new Version(2, 1, 0, 5), await (await master.GetProtocolAsync<IRelayVersionMaster>()).GetApiVersionAsync());

                await (await master.GetProtocolAsync<IRelayHiRemoteControlMaster2>()).SetProgramAsync(EndUserProgramId.Manual03, HiActionSide.Left);
                var request = await callbacks.ProgramSet.Task.WaitAsync(TimeSpan.FromSeconds(5));
                Assert.Equal(RelayHiRemoteControl_2.EndUserProgramId.Manual03, request.endUserProgramId);

                slaveEnd.Dispose();
                Assert.True(await disconnected.Task.WaitAsync(TimeSpan.FromSeconds(5)));
                master.Dispose();
            }
        }
    }
}
