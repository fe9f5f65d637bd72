/*
 * Connects a master made by WapLinkPlusMasterFactory to the in-test streamer's connection and runs
 * through one session: protocol discovery, a ping, an API version query, a program change on one
 * side, and the link ending. The main-thread dispatcher and the event helpers are set up before
 * the master is created. PoolDispatcher runs invoked work at once and begun work on the thread
 * pool, so no UI thread is needed. The disconnect is caught through a TaskCompletionSource:
 * TrySetResult completes it on the first raise and ignores any later one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Accessory;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.Wap.Papi.Protocols;
using Xunit;
using IRelayVersionMaster = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayVersion.IRelayVersionMaster;

namespace Norlebex.MobileApps.Tests.WapLinkPlus
{
    [Collection(AppCollection.Name)]
    public class WapLinkPlusMasterTests
    {
        [Fact]
        public async Task TheMasterFindsTheStreamersProtocolsPingsChangesAProgramAndSeesTheLinkEnd()
        {
            MainThreadDispatcher.Initialize(new PoolDispatcher());
            EventTaskHelpers.Initialize(new EventHandlerFactory());
            var streamer = new StandInStreamer();
            var master = WapLinkPlusMasterFactory.Create(streamer.Connect());
            var disconnected = new TaskCompletionSource<bool>();
            master.Disconnected += (s, e) => disconnected.TrySetResult(true);

            await master.ConnectAsync(CancellationToken.None);
            Assert.True(master.IsProtocolSupported<IRelayHiRemoteControlMaster2>());
            await master.PingAsync();
            Assert.Equal(new Version(5, 1, 0, 0), await (await master.GetProtocolAsync<IRelayVersionMaster>()).GetApiVersionAsync());

            await (await master.GetProtocolAsync<IRelayHiRemoteControlMaster2>()).SetProgramAsync(EndUserProgramId.Manual03, HiActionSide.Left);
            Assert.Equal(RelayHiRemoteControl_2.EndUserProgramId.Manual03, streamer.GetActiveProgram(Side.Left));
            // Only the left side was changed, so the right side must still be on Auto.
            Assert.Equal(RelayHiRemoteControl_2.EndUserProgramId.Auto, streamer.GetActiveProgram(Side.Right));

            streamer.DropConnection();
            // WaitAsync throws a TimeoutException if no disconnect is seen within five seconds,
            // which fails the test.
            Assert.True(await disconnected.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            master.Dispose();
        }
    }
}
