/*
 * Sends the relay HI abstraction GetObjects request over a WAP protocol endpoint and returns the
 * response as a HiSerializedData value. The constructor only hands the endpoint, the shared
 * AsyncLock and the exception protector to MasterProtocol. GetObjectsAsync checks the connection
 * first. It then converts the requested side, sends the request through ProtectAsync with the
 * configured timeout, and throws unless the response status is Success.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayHiAbstraction;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction
{
    internal sealed class RelayHiAbstractionMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayHiAbstractionMaster, IProtocolCtrlCallbacks>, IRelayHiAbstractionMaster
    {
        public RelayHiAbstractionMaster(IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayHiAbstractionMaster, IProtocolCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector) :
            base(endpoint, wapLock, protector)
        {
        }

        public async Task<HiSerializedData> GetObjectsAsync(HiActionSide hiActionSide, UInt16[] objectIds)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Debug, "Sending GetObjects Request");

            // The timeout is read from Configuration.WapLinkPlusTimeoutMilliseconds on every call.
            // The side is converted inside the lambda, just before SendGetObjectsReq is invoked.
            var rsp = await ProtectAsync(p => p.SendGetObjectsReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(hiActionSide), objectIds));
            EnsureSuccessfulResult(rsp.status);
            // The status is checked first, so serializedData is copied only from a successful
            // response. Its four parts are passed in the same order as the HiSerializedData
            // constructor expects them.
            return new HiSerializedData(rsp.serializedData.Elements, rsp.serializedData.Iterator, rsp.serializedData.IteratorLength, rsp.serializedData.Length);
        }

        private void EnsureSuccessfulResult(HiReadoutResult result, [CallerMemberName] string callerName = null)
        { 
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != HiReadoutResult.Success)
            {
                // CallerMemberName fills in the calling method's name, so a failure inside
                // GetObjectsAsync throws with the message "GetObjectsAsync responded with
                // failure."
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        private static HiSide ToHiSide(HiActionSide actionSide)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            switch (actionSide)
            {
                case HiActionSide.Both:
                    return HiSide.Both;
                case HiActionSide.Left:
                    return HiSide.Left;
                case HiActionSide.Right:
                    return HiSide.Right;
                default:
                    // This branch is reached by any value that gets past the guard but is not
                    // Both, Left or Right.
                    throw new ArgumentException("Unhandled ActionSide");
            }
        }
    }
}
