/*
 * Reads objects through the protocol layer's RelayHiAbstraction master and returns them in the
 * app's own types. GetObjectsAsync first checks the connection, then sends the request through
 * ProtectAsync with the configured timeout and the side mapped to the protocol enum. It then
 * checks the response status before copying the serialized data. Any status other than Ok becomes
 * a GetObjectsException carrying a mapped error code and the name of the calling method.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using static Norlebex.Wap.Papi.Protocols.RelayHiAbstraction;
using Papi = Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
    internal sealed class RelayHiAbstractionMaster : MasterProtocol<Papi.IRelayHiAbstractionMaster, IProtocolCtrlCallbacks>, IRelayHiAbstractionMaster
    {
        #region ctor
        [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "reviewed")]
        public RelayHiAbstractionMaster(IEndpoint<Papi.IRelayHiAbstractionMaster, IProtocolCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector) : base(endpoint, wapLock, protector)
        {
            Contract.Requires(endpoint != null);
        }
        #endregion

        #region methods

        /// <summary>
        /// Throws before sending if not connected. If the status is not Ok, the response data is
        /// never read.
        /// </summary>
        public async Task<HiSerializedData> GetObjectsAsync(HiActionSide hiActionSide, ushort[] objectIds)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending GetObjects Request");
            // ConfigureAwait(false) lets the rest of the method resume on any thread rather than
            // the captured context.
            var rspMain = await ProtectAsync(p => p.SendGetObjectsReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(hiActionSide), objectIds)).ConfigureAwait(false);

            EnsureSuccessfulResult(rspMain.status);

            // Copies the elements, iterator, iterator length and total length into a new
            // HiSerializedData, so callers receive no protocol-layer type.
            var hiSerializedData = new HiSerializedData(rspMain.serializedData.Elements, rspMain.serializedData.Iterator,
                rspMain.serializedData.IteratorLength, rspMain.serializedData.Length);

            return hiSerializedData;
        }

        /// <summary>
        /// CallerMemberName fills callerName with the calling method's name; from GetObjectsAsync,
        /// a Timeout status throws "GetObjectsAsync responded with failure." with code Timeout.
        /// </summary>
        private void EnsureSuccessfulResult(HiReadoutResult result, [CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result == HiReadoutResult.Ok)
            {
                return;
            }
            throw new GetObjectsException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName), ToGetObjectsErrorCode(result));
        }

        private static GetObjectsErrorCode ToGetObjectsErrorCode(HiReadoutResult hiReadoutResult)
        {
            switch (hiReadoutResult)
            {
                // Ok maps to None so the mapping covers every listed result.
                case HiReadoutResult.Ok:
                    return GetObjectsErrorCode.None;
                case HiReadoutResult.Failed:
                    return GetObjectsErrorCode.Failed;
                case HiReadoutResult.Timeout:
                    return GetObjectsErrorCode.Timeout;
                case HiReadoutResult.InvalidObjectId:
                    return GetObjectsErrorCode.InvalidObjectId;
                case HiReadoutResult.ExceededRequestLength:
                    return GetObjectsErrorCode.ExceededRequestLength;
                case HiReadoutResult.ExceededResponseLength:
                    return GetObjectsErrorCode.ExceededResponseLength;

                // Any result outside the six listed values throws instead of being reported as a
                // failure code.
                default:
                    throw new ArgumentOutOfRangeException("hiReadoutResult");
            }
        }

        private static HiSide ToHiSide(HiActionSide actionSide)
        {
            // Values that are not defined in the enum are rejected here. The default branch is
            // reached only by a defined value the switch does not list.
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
                    throw new ArgumentException("Unhandled ActionSide");
            }
        }

        #endregion
    }
}
