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
                slave.Run<IRelayVersionSlave>(1000, new VersionSlave());
                using (var master = new WapLinkPlusClient(new PipeTransport(toMaster, toSlave), log, log, ClientRole.Master, readBufferSize: masterReadBufferSize))
                {
                    master.SendPingReq(1000).Get();
                    var linkTypes = master.SendGetLinkTypesReq(1000).Get().linkTypes;
                    var version = master.Run<IRelayVersionMaster>(1000).SendGetApiVersionReq(1000).Get();

                    Assert.True(master.RemoteConnected && slave.RemoteConnected);
                    Assert.Contains(linkTypes.Elements, t => t.Type == PtclTypes.RelayVersion && t.Dir == PtclDirection.Slave);
                    Assert.Equal(new[] { 1, 2, 3 }, new int[] { version.major, version.minor, version.patch });
                }
            }
        }

        [Fact]
        public void FramesAreCheckedWithCrc16Ccitt()
        {
            Assert.Equal(0x29B1, new Crc16().Add(System.Text.Encoding.ASCII.GetBytes("123456789")).Checksum);
        }
    }
}
