
/*
 * Declares one bool-returning entry point for each EngMarconi message, each taking the message as
 * its only argument. A single implementer can therefore receive both directions of the protocol:
 * the thirteen requests and the thirteen matching responses.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngMarconiMessageHandler
    {
        /// <summary>
        /// The request handlers follow the same order as the Send...Req methods of
        /// IEngMarconiMaster and the request callbacks of IEngMarconiSlaveCallbacks. Each one has a
        /// response counterpart below with the same stem, for example TryHandleResetReq and
        /// TryHandleResetRsp.
        /// </summary>
        bool TryHandleGetVersionReq(EngMarconi.GetVersionReq msg);
        bool TryHandleGetPowerStateReq(EngMarconi.GetPowerStateReq msg);
        bool TryHandleChangePowerStateReq(EngMarconi.ChangePowerStateReq msg);
        bool TryHandleResetReq(EngMarconi.ResetReq msg);
        bool TryHandleSpiThroughputTestReq(EngMarconi.SpiThroughputTestReq msg);
        bool TryHandleGetLinkStatisticsReq(EngMarconi.GetLinkStatisticsReq msg);
        bool TryHandleBerTxBurstTestReq(EngMarconi.BerTxBurstTestReq msg);
        bool TryHandleTrimmDeviceReq(EngMarconi.TrimmDeviceReq msg);
        bool TryHandleSetTunnelModeReq(EngMarconi.SetTunnelModeReq msg);
        bool TryHandleTunnelSendReq(EngMarconi.TunnelSendReq msg);
        bool TryHandleTunnelReceiveReq(EngMarconi.TunnelReceiveReq msg);
        bool TryHandleBerRxEndlessReq(EngMarconi.BerRxEndlessReq msg);
        bool TryHandleGetBerRxStatisticsReq(EngMarconi.GetBerRxStatisticsReq msg);
        /// <summary>
        /// Each response type here matches the T of the IPendingScalarRequest&lt;T&gt; that
        /// IEngMarconiMaster returns for the same request, for example GetVersionRsp for
        /// SendGetVersionReq.
        /// </summary>
        bool TryHandleGetVersionRsp(EngMarconi.GetVersionRsp msg);
        bool TryHandleGetPowerStateRsp(EngMarconi.GetPowerStateRsp msg);
        bool TryHandleChangePowerStateRsp(EngMarconi.ChangePowerStateRsp msg);
        bool TryHandleResetRsp(EngMarconi.ResetRsp msg);
        bool TryHandleSpiThroughputTestRsp(EngMarconi.SpiThroughputTestRsp msg);
        bool TryHandleGetLinkStatisticsRsp(EngMarconi.GetLinkStatisticsRsp msg);
        bool TryHandleBerTxBurstTestRsp(EngMarconi.BerTxBurstTestRsp msg);
        bool TryHandleTrimmDeviceRsp(EngMarconi.TrimmDeviceRsp msg);
        bool TryHandleSetTunnelModeRsp(EngMarconi.SetTunnelModeRsp msg);
        bool TryHandleTunnelSendRsp(EngMarconi.TunnelSendRsp msg);
        bool TryHandleTunnelReceiveRsp(EngMarconi.TunnelReceiveRsp msg);
        bool TryHandleBerRxEndlessRsp(EngMarconi.BerRxEndlessRsp msg);
        bool TryHandleGetBerRxStatisticsRsp(EngMarconi.GetBerRxStatisticsRsp msg);
    }
}
