/*
 * Connects two WapLinkPlusClient instances, a slave and a master, back to back over two BytePipes
 * and checks what crosses between them. Each PipeTransport takes the two pipes in the opposite
 * order, so what one side writes, the other reads. The slave is run with callback objects that
 * answer requests. The master sends requests and calls Get on each to block for the reply. A
 * separate test pins the CRC used for frames.
 */
using System.Linq;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols;
using Xunit;

namespace Norlebex.MobileApps.Tests.WapPapi
{
    public class WapLinkPlusClientTests
    {
        /// <summary>
        /// Answers a version request with 1.2.3 and echoes the request's sequence id in the reply.
        /// </summary>
        private sealed class VersionSlave : IRelayVersionSlaveCallbacks
        {
            public void GetApiVersionReq(IRelayVersionSlave sender, RelayVersion.GetApiVersionReq msg)
            {
                sender.SendGetApiVersionRsp(msg.sequenceId, 1, 2, 3);
            }
        }

        [Theory]
        [InlineData(1000)]
        [InlineData(31)] // a read buffer this small splits the link types reply into fragments
        public void MasterAndSlaveConnectListLinkTypesAndExchangeTheRelayVersion(int masterReadBufferSize)
        {
            var toSlave = new BytePipe();
            var toMaster = new BytePipe();
            var log = new SilentLog();
            using (var slave = new WapLinkPlusClient(new PipeTransport(toSlave, toMaster), log, log, ClientRole.Slave))
            {
                // The slave's relay version protocol and its callbacks are in place before the
                // master is created.
                slave.Run<IRelayVersionSlave>(1000, new VersionSlave());
                using (var master = new WapLinkPlusClient(new PipeTransport(toMaster, toSlave), log, log, ClientRole.Master, readBufferSize: masterReadBufferSize))
                {
                    // The ping and the link type query use the client's own requests, before any
                    // protocol is run on the master.
                    master.SendPingReq(1000).Get();
                    var linkTypes = master.SendGetLinkTypesReq(1000).Get().linkTypes;
                    var version = master.Run<IRelayVersionMaster>(1000).SendGetApiVersionReq(1000).Get();

                    Assert.True(master.RemoteConnected && slave.RemoteConnected);
                    // The slave's relay version protocol must be listed as a slave-direction link
                    // type.
                    Assert.Contains(linkTypes.Elements, t => t.Type == PtclTypes.RelayVersion && t.Dir == PtclDirection.Slave);
                    // These are the numbers that VersionSlave sends back.
                    Assert.Equal(new[] { 1, 2, 3 }, new int[] { version.major, version.minor, version.patch });
                }
            }
        }

        /// <summary>
        /// Implements both the slave and the master callbacks of the audio source protocol. Only
        /// GetAllAisReq sends an answer, an OK result with an empty list; every other request or
        /// indication is ignored.
        /// </summary>
        private sealed class NoAudioSources : IRelayAisControlSlaveCallbacks, IRelayAisControlMasterCallbacks
        {
            public void GetAllAisReq(IRelayAisControlSlave sender, RelayAisControl.GetAllAisReq msg)
            {
                sender.SendGetAllAisRsp(msg.sequenceId, RelayAisControl.Result.Ok, new RelayAisControl.AisList(new RelayAisControl.Source[0]));
            }

            public void GetAisNameReq(IRelayAisControlSlave sender, RelayAisControl.GetAisNameReq msg) { }
            public void GetAisSourceReq(IRelayAisControlSlave sender, RelayAisControl.GetAisSourceReq msg) { }
            public void AisSourceActivateReq(IRelayAisControlSlave sender, RelayAisControl.AisSourceActivateReq msg) { }
            public void AisSourceDeactivateReq(IRelayAisControlSlave sender, RelayAisControl.AisSourceDeactivateReq msg) { }
            public void PhoneCallActionReq(IRelayAisControlSlave sender, RelayAisControl.PhoneCallActionReq msg) { }
            public void AisVolumeUpReq(IRelayAisControlSlave sender, RelayAisControl.AisVolumeUpReq msg) { }
            public void AisVolumeDownReq(IRelayAisControlSlave sender, RelayAisControl.AisVolumeDownReq msg) { }
            public void IsStreamingEnabledReq(IRelayAisControlSlave sender, RelayAisControl.IsStreamingEnabledReq msg) { }
            public void AisChangeInd(IRelayAisControlMaster sender, RelayAisControl.AisChangeInd msg) { }
            public void AisStateChangeInd(IRelayAisControlMaster sender, RelayAisControl.AisStateChangeInd msg) { }
            public void BTMaxDeviceInd(IRelayAisControlMaster sender, RelayAisControl.BTMaxDeviceInd msg) { }
            public void StreamingEnabledInd(IRelayAisControlMaster sender, RelayAisControl.StreamingEnabledInd msg) { }
        }

        [Fact]
        public void AnEmptyAudioSourceListIsAnswered()
        {
            var toSlave = new BytePipe();
            var toMaster = new BytePipe();
            var log = new SilentLog();
            using (var slave = new WapLinkPlusClient(new PipeTransport(toSlave, toMaster), log, log, ClientRole.Slave))
            {
                slave.Run<IRelayAisControlSlave>(1000, new NoAudioSources());
                using (var master = new WapLinkPlusClient(new PipeTransport(toMaster, toSlave), log, log, ClientRole.Master))
                {
                    // The master side takes master callbacks, and the same object serves for them.
                    var sources = master.Run<IRelayAisControlMaster>(1000, new NoAudioSources()).SendGetAllAisReq(1000).Get().aisSources;

                    // An empty source array must arrive as an empty list, not as a failure.
                    Assert.Empty(sources.Elements);
                }
            }
        }

        [Fact]
        public void FramesAreCheckedWithCrc16Ccitt()
        {
            // The checksum of the nine ASCII digits is pinned to one value, so any change to the
            // CRC's polynomial, start value or bit order makes this test fail.
            Assert.Equal(0x29B1, new Crc16().Add(System.Text.Encoding.ASCII.GetBytes("123456789")).Checksum);
        }
    }
}
