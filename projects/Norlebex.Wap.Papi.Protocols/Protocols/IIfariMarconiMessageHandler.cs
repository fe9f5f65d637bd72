namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariMarconi;
    
    /// <summary>
    /// Declares a bool-returning TryHandle method for every Marconi message. The nine requests are
    /// listed first and the nine responses follow, in the same order.
    /// </summary>
    public interface IIfariMarconiMessageHandler
    {
        bool TryHandleEnableTestModeReq(EnableTestModeReq msg);
        bool TryHandleContinuousWaveTxReq(ContinuousWaveTxReq msg);
        bool TryHandleBerTxReq(BerTxReq msg);
        bool TryHandleBerRxReq(BerRxReq msg);
        /// <summary>
        /// The double Send in this and the next name belongs to the message names SendRcCommand and
        /// SendHpPing.
        /// </summary>
        bool TryHandleSendRcCommandReq(SendRcCommandReq msg);
        bool TryHandleSendHpPingReq(SendHpPingReq msg);
        bool TryHandleAutomaticTrimmingReq(AutomaticTrimmingReq msg);
        bool TryHandleGetTrimmingDataReq(GetTrimmingDataReq msg);
        bool TryHandleSetConfigTxPowerReq(SetConfigTxPowerReq msg);

        /// <summary>
        /// Each response handler matches, by position and name, a request handler above.
        /// </summary>
        bool TryHandleEnableTestModeRsp(EnableTestModeRsp msg);
        bool TryHandleContinuousWaveTxRsp(ContinuousWaveTxRsp msg);
        bool TryHandleBerTxRsp(BerTxRsp msg);
        bool TryHandleBerRxRsp(BerRxRsp msg);
        bool TryHandleSendRcCommandRsp(SendRcCommandRsp msg);
        bool TryHandleSendHpPingRsp(SendHpPingRsp msg);
        bool TryHandleAutomaticTrimmingRsp(AutomaticTrimmingRsp msg);
        bool TryHandleGetTrimmingDataRsp(GetTrimmingDataRsp msg);
        bool TryHandleSetConfigTxPowerRsp(SetConfigTxPowerRsp msg);
    }
}
