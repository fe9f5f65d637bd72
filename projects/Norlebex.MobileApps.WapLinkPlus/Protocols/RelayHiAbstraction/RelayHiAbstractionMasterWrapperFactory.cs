/*
 * Checks whether a master offers the IRelayHiAbstractionMaster protocol and, if so, wraps the
 * protocol object it returns in a RelayHiAbstractionMasterWrapper. When no wrapper can be made,
 * callers get null instead.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction {
    public sealed class RelayHiAbstractionMasterWrapperFactory : IRelayHiAbstractionMasterWrapperFactory
    {
       public bool IsProtocolSupported(IWapLinkPlusMaster wapLinkPlusMaster) {
          return wapLinkPlusMaster.IsProtocolSupported<IRelayHiAbstractionMaster>();
       }

       public async Task<IRelayHiAbstractionMasterWrapper> GetProtocolWrapperAsync(IWapLinkPlusMaster wapLinkPlusMaster) {
          try {
             // A supported protocol that still comes back null falls through to the same
             // unsupported log message.
             if (wapLinkPlusMaster.IsProtocolSupported<IRelayHiAbstractionMaster>()) {
                var result = await wapLinkPlusMaster.GetProtocolAsync<IRelayHiAbstractionMaster>();
                if (result != null) {
                   return new RelayHiAbstractionMasterWrapper(result);
                }
             }

             LogService.Log(this, LogSeverity.Info, "Accessory does not support any RelayHiAbstractionMaster protocol.");
          }
          catch (WapLinkPlusException) {
             LogService.Log(this, LogSeverity.Info, "Failed to get protocol wrapper {0}", typeof(IRelayHiAbstractionMasterWrapper));
          }
          // Reached when there is no support, the protocol is null or a WapLinkPlusException was
          // caught; other exceptions propagate.
          return null;
       }
   }
}
