/*
 * Defines the answering side of the Marconi protocol. Every response begins with a UInt16
 * sequenceId and an ExecuteResult, and only BerRx, SendHpPing, AutomaticTrimming and
 * GetTrimmingData add a payload.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariMarconi;
    
    public interface IIfariMarconiSlave : IProtocolCtrl
    {
        void SendEnableTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        void SendContinuousWaveTxRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        void SendBerTxRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// All BER figures are UInt32, including measurementValid, which is not a bool. The three
        /// rates are in parts per million, so a bitErrorRatePpm of 2500 means 0.25 percent.
        /// </summary>
        void SendBerRxRsp(System.UInt16 sequenceId, ExecuteResult executeResult, System.UInt32 measurementValid, System.UInt32 framesWithValidHeader, System.UInt32 framesWithInvalidHeader, System.UInt32 framesLost, System.UInt32 bitErrors, System.UInt32 bitsPerFrame, System.UInt32 viterbiErrors, System.UInt32 packetErrorRatePpm, System.UInt32 bitErrorRatePpm, System.UInt32 viterbiErrorRatePpm);
        void SendSendRcCommandRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// responseReceived is a plain bool here.
        /// </summary>
        void SendSendHpPingRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool responseReceived);
        /// <summary>
        /// The trimming outcome is passed as a TrimmingResult value, even though the parameter is
        /// named responseReceived.
        /// </summary>
        void SendAutomaticTrimmingRsp(System.UInt16 sequenceId, ExecuteResult executeResult, TrimmingResult responseReceived);
        /// <summary>
        /// The hpp fields cover trims 1 through 14. The spp fields cover only trims 8, 10, 11 and
        /// 12, each with its own version word. All values are UInt32.
        /// </summary>
        void SendGetTrimmingDataRsp(System.UInt16 sequenceId, ExecuteResult executeResult, System.UInt32 hppVersion, System.UInt32 hppUid1, System.UInt32 hppUid2, System.UInt32 hppTrim1, System.UInt32 hppTrim2, System.UInt32 hppTrim3, System.UInt32 hppTrim4, System.UInt32 hppTrim5, System.UInt32 hppTrim6, System.UInt32 hppTrim7, System.UInt32 hppTrim8, System.UInt32 hppTrim9, System.UInt32 hppTrim10, System.UInt32 hppTrim11, System.UInt32 hppTrim12, System.UInt32 hppTrim13, System.UInt32 hppTrim14, System.UInt32 sppVersion, System.UInt32 sppTrim8, System.UInt32 sppTrim10, System.UInt32 sppTrim11, System.UInt32 sppTrim12);
        void SendSetConfigTxPowerRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
