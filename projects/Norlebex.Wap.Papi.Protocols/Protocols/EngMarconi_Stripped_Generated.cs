using System;
using System.Linq;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    #region Declaration of protocol EngMarconi

    /// <summary>
    /// This class holds the wire format for both directions: senders for requests and responses,
    /// and one parser, HandleMessage, for all of them. Each field's order and size is fixed, and
    /// the writers and the parser must be changed together.
    /// </summary>
    public static class EngMarconi
    {
        #region Definition of all Enums
        /// <summary>code used within the response messages to to indicate success or failure of the request</summary>
        public enum ExecuteResult : byte
        {
              /// <summary>
              /// These values are sent as a single byte through WriteEnum8 and read back through
              /// ReadEnum8, so their numbers are part of the wire format.
              /// </summary>
              OK                        = 0 /// <summary>success</summary>
            , UnsupportedRequest        = 1 /// <summary>an undefined request was made</summary>
            , ProcessingError           = 2 /// <summary>an error occurred during the request execution</summary>
            , ParameterValueOutOfRange  = 3 /// <summary>the values of one or more parameters was out of range</summary>
            , Timeout                   = 4 /// <summary>if the request requires more time, a TimeoutConfirmation request must be sent again within 0.7sec from receiving the (n-1)th TimeoutConfirmation; hence a timeout may occur if the (n-1)th TimeoutConfirmation was received later than 0.7sec ago</summary>
        }

        /// <summary>power state of the system</summary>
        public enum PowerState : byte
        {
              /// <summary>
              /// Values are sent as one byte, and the numbers must match the receiving device.
              /// </summary>
              Off           = 0 /// <summary>total power down of the chip</summary>
            , PowerDown     = 1 /// <summary>power down except deep sleep</summary>
            , Standby       = 2 /// <summary>standby except that data is transferred from the SPL to main flash and the IDLE thread is activated</summary>
            , ReadyToBoot   = 3 /// <summary>booting into the Application State</summary>
            , AppRunning    = 4 /// <summary>state after the booting procedure finished</summary>
        }

        /// <summary>mode for processing the provided trimming parameters</summary>
        public enum TrimmingMode : byte
        {
              /// <summary>
              /// Numbering starts at 1, and there is no member with value 0.
              /// </summary>
              TrimmingFromHPP2SPP       = 1 /// <summary>read trimming parameters from device HPP and write to device SPP</summary>
            , TrimmSysFro               = 2 /// <summary>burn trimming parameters of the system fro interpolation table into the SPP</summary>
            , TrimmBbFro                = 3 /// <summary>burn trimming parameters of the baseband fro interpolation table into the SPP</summary>
            , TrimmRfFro                = 4 /// <summary>burn trimming parameters of the rf fro interpolation table into the SPP</summary>
            , TrimmAgc                  = 5 /// <summary>burn trimming parameters of the agc gain interpolation table into the SPP</summary>
            , WriteSPP                  = 6 /// <summary>under this mode all parameters shall be written to the SPP without further processing</summary>
            , ReadSPP                   = 7 /// <summary>under this mode all parameters shall be written from the SPP shadow array without further processing</summary>
            , EnableSysFro              = 8 /// <summary>take over the sysFro sub-table from the SPP</summary>
            , EnableBbFro               = 9 /// <summary>take over the bb_fro_trim sub-table from the SPP</summary>
            , EnableRfFro               = 10 /// <summary>take over the rf_fro_trim sub-table from the SPP</summary>
        }

        /// <summary>turbo mode enable or disable</summary>
        public enum TurboMode : byte
        {
              /// <summary>
              /// This enum is sent as one byte in SpiThroughputTestReq.
              /// </summary>
              Disable       = 0 /// <summary>turbo mode disabled</summary>
            , Enable        = 1 /// <summary>turbo mode enabled</summary>
            , DontTouch     = 2 /// <summary>turbo mode not modified</summary>
        }

        /// <summary>Type of frame to be searched during the packet search.</summary>
        public enum FrameType : byte
        {
              Beacon        = 0 /// <summary>Search for a beacon frame.</summary>
            , Others        = 1 /// <summary>Search for anything other than a beacon frame.</summary>
        }

        /// <summary>wireless interfaces</summary>
        public enum WirelessInterface : byte
        {
              /// <summary>
              /// The numbers are sent as one byte in BerTxBurstTestReq and must stay as listed.
              /// </summary>
              None          = 0 /// <summary>neither neckloop nor booster shall used</summary>
            , Neckloop      = 1 /// <summary>neck-loop used instead of booster</summary>
            , Booster_I     = 2 /// <summary>booster I used</summary>
            , Diversity     = 4 /// <summary>receiving using both boosters enabling diversity receiving</summary>
            , Booster_Q     = 8 /// <summary>booster Q used</summary>
        }
        #endregion



        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendGetVersionReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            // Each public sender checks ctrl before delegating, so a null control throws before
            // any link-layer write is begun.
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetVersionReq(ctrl, sequenceId);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendGetPowerStateReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetPowerStateReq(ctrl, sequenceId);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendChangePowerStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.PowerState powerState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendChangePowerStateReq(ctrl, sequenceId, powerState);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendResetReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendResetReq(ctrl, sequenceId);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendSpiThroughputTestReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt16 numOfRepetitions, EngMarconi.TurboMode turboMode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendSpiThroughputTestReq(ctrl, sequenceId, numOfRepetitions, turboMode);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendGetLinkStatisticsReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetLinkStatisticsReq(ctrl, sequenceId);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendBerTxBurstTestReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte txPower, EngMarconi.WirelessInterface antenna, Boolean halfPower)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendBerTxBurstTestReq(ctrl, sequenceId, txPower, antenna, halfPower);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendTrimmDeviceReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.TrimmingMode mode, Byte sysFroCoarse, Byte sysFroFine, Byte bbFroCoarse, Byte bbFroFine)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendTrimmDeviceReq(ctrl, sequenceId, mode, sysFroCoarse, sysFroFine, bbFroCoarse, bbFroFine);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendSetTunnelModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendSetTunnelModeReq(ctrl, sequenceId, enable);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendTunnelSendReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 timeoutMs, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendTunnelSendReq(ctrl, sequenceId, timeoutMs, data);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendTunnelReceiveReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendTunnelReceiveReq(ctrl, sequenceId);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendBerRxEndlessReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendBerRxEndlessReq(ctrl, sequenceId);
        }
        /// <summary>Send request message to ENG1/2.</summary>
        public static void SendGetBerRxStatisticsReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetBerRxStatisticsReq(ctrl, sequenceId);
        }


        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendGetVersionRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, Byte[] version, Byte hwVersion, Byte romVersion, Byte ramVersion, Byte ramVariant, Byte airInterface, Byte hostInterface, Byte debugFlag, Byte buildYear, Byte buildMonth, Byte buildDay, UInt32 svnRev)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetVersionRsp(ctrl, sequenceId, executeResult, version, hwVersion, romVersion, ramVersion, ramVariant, airInterface, hostInterface, debugFlag, buildYear, buildMonth, buildDay, svnRev);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendGetPowerStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, EngMarconi.PowerState powerState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetPowerStateRsp(ctrl, sequenceId, executeResult, powerState);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendChangePowerStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendChangePowerStateRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendResetRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendResetRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendSpiThroughputTestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, UInt32 numOfBytesWritten, UInt32 durationMs, UInt32 throughputKbps)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendSpiThroughputTestRsp(ctrl, sequenceId, executeResult, numOfBytesWritten, durationMs, throughputKbps);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendGetLinkStatisticsRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, UInt32 rxValidFrames, UInt32 rxValidCorrPeak, UInt32 rxValidNbRssi, UInt32 rxValidNbRssiSymb, UInt32 rxValidDevm, UInt32 rxValidDevmSymb, UInt32 rxValidDevmDb, UInt32 rxInvHeaderFrames, UInt32 rxInvHeaderCorrPeak, UInt32 rxInvHeaderNbRssi, UInt32 rxInvHeaderNbRssiSymb, UInt32 rxInvHeaderDevm, UInt32 rxInvHeaderDevmSymb, UInt32 rxInvHeaderDevmDb, UInt32 rxInvDataFrames, UInt32 rxInvDataCorrPeak, UInt32 rxInvDataNbRssi, UInt32 rxInvDataNbRssiSymb, UInt32 rxInvDataDevm, UInt32 rxInvDataDevmSymb, UInt32 rxInvDataDevmDb, UInt32 falsePositiveHCrcs, UInt32 falsePositiveDCrcs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetLinkStatisticsRsp(ctrl, sequenceId, executeResult, rxValidFrames, rxValidCorrPeak, rxValidNbRssi, rxValidNbRssiSymb, rxValidDevm, rxValidDevmSymb, rxValidDevmDb, rxInvHeaderFrames, rxInvHeaderCorrPeak, rxInvHeaderNbRssi, rxInvHeaderNbRssiSymb, rxInvHeaderDevm, rxInvHeaderDevmSymb, rxInvHeaderDevmDb, rxInvDataFrames, rxInvDataCorrPeak, rxInvDataNbRssi, rxInvDataNbRssiSymb, rxInvDataDevm, rxInvDataDevmSymb, rxInvDataDevmDb, falsePositiveHCrcs, falsePositiveDCrcs);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendBerTxBurstTestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendBerTxBurstTestRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendTrimmDeviceRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendTrimmDeviceRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendSetTunnelModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendSetTunnelModeRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendTunnelSendRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendTunnelSendRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendTunnelReceiveRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendTunnelReceiveRsp(ctrl, sequenceId, executeResult, data);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendBerRxEndlessRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendBerRxEndlessRsp(ctrl, sequenceId, executeResult);
        }
        /// <summary>Send response message from ENG1/2 to remote.</summary>
        public static void SendGetBerRxStatisticsRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, UInt32 measurementValid, UInt32 framesWithValidHeader, UInt32 framesWithInvalidHeader, UInt32 framesLost, UInt32 bitErrors, UInt32 bitsPerFrame, UInt32 viterbiErrors, UInt32 packetErrorRatePpm, UInt32 bitErrorRatePpm, UInt32 viterbiErrorRatePpm, Int32 txRxFrequencyOffset)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            _SendGetBerRxStatisticsRsp(ctrl, sequenceId, executeResult, measurementValid, framesWithValidHeader, framesWithInvalidHeader, framesLost, bitErrors, bitsPerFrame, viterbiErrors, packetErrorRatePpm, bitErrorRatePpm, viterbiErrorRatePpm, txRxFrequencyOffset);
        }

        #region Declaration of Messages

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendGetVersionReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // Every message opens with a WriteBegin that is given the exact byte count of what
            // follows. The try/finally makes sure WriteEnd runs even when a write or
            // FinalizeMessage throws, so the link layer is never left in an open write.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 1); // Message ID used for identifying the GetVersionReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                // FinalizeMessage is called while the write is still open, before WriteEnd, so
                // that a finished message is ended and not a partial one.
                stream.FinalizeMessage();
            }
            finally
            {
                // WriteEnd runs on both success and failure, pairing every WriteBegin with exactly
                // one end.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendGetPowerStateReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 3 bytes is the ID plus the 2-byte sequence ID. Requests without parameters all use
            // this size.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 3); // Message ID used for identifying the GetPowerStateReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendChangePowerStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.PowerState powerState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 4 bytes is 1 ID + 2 sequence ID + 1 power state byte.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 5); // Message ID used for identifying the ChangePowerStateReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                BaseTypesSerialization.WriteEnum8(stream, powerState); // Identifier of the power state the Engine Platform shall change into
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendResetReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 7); // Message ID used for identifying the ResetReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendSpiThroughputTestReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt16 numOfRepetitions, EngMarconi.TurboMode turboMode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 6 bytes is 1 ID + 2 sequence ID + 2 repetitions + 1 turbo mode.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 6);
            try
            {
                // The write order of ID, sequence ID, repetitions and then turbo mode matches the
                // reads for case 9.
                Network.WriteUInt8(stream, 9); // Message ID used for identifying the SpiThroughputTestReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                Network.WriteUInt16(stream, numOfRepetitions); // Number of repetitions
                BaseTypesSerialization.WriteEnum8(stream, turboMode); // Switches the turbo mode on or off
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendGetLinkStatisticsReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 11); // Message ID used for identifying the GetLinkStatisticsReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendBerTxBurstTestReq(ILinkLayerClient ctrl, UInt16 sequenceId, Byte txPower, EngMarconi.WirelessInterface antenna, Boolean halfPower)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 6 bytes is 1 ID + 2 sequence ID + 1 power + 1 antenna + 1 half-power flag, so the
            // flag occupies a single byte.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 6);
            try
            {
                Network.WriteUInt8(stream, 13); // Message ID used for identifying the BerTxBurstTestReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                Network.WriteUInt8(stream, txPower); // Transmit power
                BaseTypesSerialization.WriteEnum8(stream, antenna); // Wireless transmit interface currently used
                BaseTypesSerialization.WriteBool(stream, halfPower); // HalfPower active (-6dB) yes/no=TRUE/FALSE
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendTrimmDeviceReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.TrimmingMode mode, Byte sysFroCoarse, Byte sysFroFine, Byte bbFroCoarse, Byte bbFroFine)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 8 bytes is 1 ID + 2 sequence ID + 1 mode + four 1-byte trim values.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 8);
            try
            {
                // The four trim bytes are written in the same order as the reads for case 15:
                // system coarse, system fine, baseband coarse, baseband fine.
                Network.WriteUInt8(stream, 15); // Message ID used for identifying the TrimmDeviceReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                BaseTypesSerialization.WriteEnum8(stream, mode); // defines the operation mode of the TrimmDevice response function
                Network.WriteUInt8(stream, sysFroCoarse); // system fro coarse trim value
                Network.WriteUInt8(stream, sysFroFine); // system fro fine trim value
                Network.WriteUInt8(stream, bbFroCoarse); // baseband fro coarse trim value
                Network.WriteUInt8(stream, bbFroFine); // baseband fro fine trim value
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendSetTunnelModeReq(ILinkLayerClient ctrl, UInt16 sequenceId, Boolean enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 4 bytes is 1 ID + 2 sequence ID + 1 flag byte.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 17); // Message ID used for identifying the SetTunnelModeReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                BaseTypesSerialization.WriteBool(stream, enable); // switches the Tunnel mode on or off
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendTunnelSendReq(ILinkLayerClient ctrl, UInt16 sequenceId, UInt32 timeoutMs, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The size is the 7-byte fixed part (1 ID, 2 sequence ID, 4 timeout) plus the array as
            // written below: a 1-byte length followed by the bytes. For example, 10 data bytes
            // give 7 + 1 + 10 = 18. data must not be null, because its Length is read before any
            // write.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, (UInt32)(7 + (( 1 ) + ( data.Length ))));
            try
            {
                Network.WriteUInt8(stream, 19); // Message ID used for identifying the TunnelSendReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                Network.WriteUInt32(stream, timeoutMs); // timeout for the remote, milliseconds
                // The array writer is given two byte writers, one for the length prefix and one
                // for each element, which matches the single length byte counted in WriteBegin.
                // The reader in HandleMessage for ID 19 uses the same pair.
                BaseTypesSerialization.CreateDynamicArrayWriter<Byte, Byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data); // Tunneled data sent by the host
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendTunnelReceiveReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 21); // Message ID used for identifying the TunnelReceiveReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendBerRxEndlessReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 23); // Message ID used for identifying the BerRxEndlessReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send request message to ENG1/2.</summary>
        private static void _SendGetBerRxStatisticsReq(ILinkLayerClient ctrl, UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
            try
            {
                Network.WriteUInt8(stream, 25); // Message ID used for identifying the GetBerRxStatisticsReq message at the receiving device
                Network.WriteUInt16(stream, sequenceId); // Unique ID which identifies this request – needed to associate a response to this request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendGetVersionRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, Byte[] version, Byte hwVersion, Byte romVersion, Byte ramVersion, Byte ramVariant, Byte airInterface, Byte hostInterface, Byte debugFlag, Byte buildYear, Byte buildMonth, Byte buildDay, UInt32 svnRev)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 26 bytes is 1 ID + 2 sequence ID + 1 result + 8 version bytes + 10 single-byte
            // fields + 4 revision. Adding, removing or resizing a field means changing this count
            // and the reader for ID 2 as well.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 26);
            try
            {
                // Response IDs are even, each one greater than the ID of its request.
                Network.WriteUInt8(stream, 2); // Message ID used for identifying the GetVersionRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                // The version is always written as exactly 8 elements, and the reader for ID 2
                // reads exactly 8 back. The 26-byte size depends on this count.
                BaseTypesSerialization.CreateFixedArrayWriter<Byte>(8, Network.WriteUInt8)(stream, version); // Version number (e.g. 1.0.0).
                Network.WriteUInt8(stream, hwVersion); // Hardware version
                Network.WriteUInt8(stream, romVersion); // Rom version
                Network.WriteUInt8(stream, ramVersion); // Ram version
                Network.WriteUInt8(stream, ramVariant); // Ram variant
                Network.WriteUInt8(stream, airInterface); // AIR/CBUS version
                Network.WriteUInt8(stream, hostInterface); // Host Interface
                Network.WriteUInt8(stream, debugFlag); // Debug or Release flag
                Network.WriteUInt8(stream, buildYear); // year when the image was build - since 2000
                Network.WriteUInt8(stream, buildMonth); // month when the image was build
                Network.WriteUInt8(stream, buildDay); // day when the image was build
                Network.WriteUInt32(stream, svnRev); // svn revision number of the latest change in that image
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendGetPowerStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, EngMarconi.PowerState powerState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 5 bytes is 1 ID + 2 sequence ID + 1 result + 1 power state.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                Network.WriteUInt8(stream, 4); // Message ID used for identifying the GetPowerStateRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                BaseTypesSerialization.WriteEnum8(stream, powerState); // current power state of the system
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendChangePowerStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 4 bytes is the ID, the 2-byte sequence ID and the 1-byte result. Responses that
            // carry only a result all use this size.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 6); // Message ID used for identifying the ChangePowerStateRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendResetRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 8); // Message ID used for identifying the ResetRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendSpiThroughputTestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, UInt32 numOfBytesWritten, UInt32 durationMs, UInt32 throughputKbps)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 16 bytes is the 4-byte head plus three UInt32 values: 4 + 3 * 4 = 16.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 16);
            try
            {
                Network.WriteUInt8(stream, 10); // Message ID used for identifying the SpiThroughputTestRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                Network.WriteUInt32(stream, numOfBytesWritten); // number of bytes written
                Network.WriteUInt32(stream, durationMs); // test duration in ms
                Network.WriteUInt32(stream, throughputKbps); // average throughput in kbps
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendGetLinkStatisticsRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, UInt32 rxValidFrames, UInt32 rxValidCorrPeak, UInt32 rxValidNbRssi, UInt32 rxValidNbRssiSymb, UInt32 rxValidDevm, UInt32 rxValidDevmSymb, UInt32 rxValidDevmDb, UInt32 rxInvHeaderFrames, UInt32 rxInvHeaderCorrPeak, UInt32 rxInvHeaderNbRssi, UInt32 rxInvHeaderNbRssiSymb, UInt32 rxInvHeaderDevm, UInt32 rxInvHeaderDevmSymb, UInt32 rxInvHeaderDevmDb, UInt32 rxInvDataFrames, UInt32 rxInvDataCorrPeak, UInt32 rxInvDataNbRssi, UInt32 rxInvDataNbRssiSymb, UInt32 rxInvDataDevm, UInt32 rxInvDataDevmSymb, UInt32 rxInvDataDevmDb, UInt32 falsePositiveHCrcs, UInt32 falsePositiveDCrcs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 96 bytes is the 4-byte head (ID, sequence ID, result) plus 23 UInt32 counters of 4
            // bytes each: 4 + 23 * 4 = 96.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 96);
            try
            {
                // The 23 counters are written in a fixed order that the reads for case 12 repeat
                // one for one.
                Network.WriteUInt8(stream, 12); // Message ID used for identifying the GetLinkStatisticsRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                Network.WriteUInt32(stream, rxValidFrames); // Rx Valid frames count
                Network.WriteUInt32(stream, rxValidCorrPeak); // Rx Valid frames correlator peak
                Network.WriteUInt32(stream, rxValidNbRssi); // Rx Valid frames NbRssi (division by 8)
                Network.WriteUInt32(stream, rxValidNbRssiSymb); // Rx Valid frames NbRssi symbols used for average
                Network.WriteUInt32(stream, rxValidDevm); // Rx Valid frames Dev (division by 128)
                Network.WriteUInt32(stream, rxValidDevmSymb); // Rx Valid frames Dev symbols used for average
                Network.WriteUInt32(stream, rxValidDevmDb); // Rx Valid frames Dev (logarithmically scaled (division by (20 * 128)))
                Network.WriteUInt32(stream, rxInvHeaderFrames); // Rx frames with valid HCRC but invalid payload CRC count
                Network.WriteUInt32(stream, rxInvHeaderCorrPeak); // Rx invalid payload CRC frames correlator peak
                Network.WriteUInt32(stream, rxInvHeaderNbRssi); // Rx invalid payload CRC frames NbRssi (division by 8)
                Network.WriteUInt32(stream, rxInvHeaderNbRssiSymb); // Rx invalid payload CRC frames NbRssi symbols used for average
                Network.WriteUInt32(stream, rxInvHeaderDevm); // Rx invalid payload CRC frames Dev (should be divided by 128)
                Network.WriteUInt32(stream, rxInvHeaderDevmSymb); // Rx invalid payload CRC frames Dev symbols used for average
                Network.WriteUInt32(stream, rxInvHeaderDevmDb); // Rx invalid payload CRC frames Dev (logarithmically scaled (division by (20 * 128)))
                Network.WriteUInt32(stream, rxInvDataFrames); // Rx RX invalid data received frames count
                Network.WriteUInt32(stream, rxInvDataCorrPeak); // Rx invalid frames correlator peak
                Network.WriteUInt32(stream, rxInvDataNbRssi); // Rx invalid frames NbRssi (division by 8)
                Network.WriteUInt32(stream, rxInvDataNbRssiSymb); // Rx invalid frames NbRssi symbols used for average
                Network.WriteUInt32(stream, rxInvDataDevm); // Rx invalid frames DEV (division by 128)
                Network.WriteUInt32(stream, rxInvDataDevmSymb); // Rx invalid frames DEV symbols used for average
                Network.WriteUInt32(stream, rxInvDataDevmDb); // Rx invalid frames Dev (logarithmically scaled (division by (20 * 128)))
                Network.WriteUInt32(stream, falsePositiveHCrcs); // false positives with HCRC invalid
                Network.WriteUInt32(stream, falsePositiveDCrcs); // false positives with DCRC invalid
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendBerTxBurstTestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 14); // Message ID used for identifying the BerTxBurstTestRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendTrimmDeviceRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 16); // Message ID used for identifying the TrimmDeviceRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendSetTunnelModeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 18); // Message ID used for identifying the SetTunnelModeRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendTunnelSendRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 20); // Message ID used for identifying the TunnelSendRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendTunnelReceiveRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, Byte[] data)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The size is the 4-byte fixed part (1 ID, 2 sequence ID, 1 result) plus a 1-byte
            // length and the data bytes. For example, 5 data bytes give 4 + 1 + 5 = 10. data must
            // not be null, because its Length is read before any write.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, (UInt32)(4 + (( 1 ) + ( data.Length ))));
            try
            {
                Network.WriteUInt8(stream, 22); // Message ID used for identifying the TunnelReceiveRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                // The length prefix and the elements are one byte each, which matches the size
                // counted in WriteBegin and the reader for ID 22.
                BaseTypesSerialization.CreateDynamicArrayWriter<Byte, Byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data); // Data received from the engine/response device
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendBerRxEndlessRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 24); // Message ID used for identifying the BerRxEndlessRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>Send response message from ENG1/2 to remote.</summary>
        private static void _SendGetBerRxStatisticsRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngMarconi.ExecuteResult executeResult, UInt32 measurementValid, UInt32 framesWithValidHeader, UInt32 framesWithInvalidHeader, UInt32 framesLost, UInt32 bitErrors, UInt32 bitsPerFrame, UInt32 viterbiErrors, UInt32 packetErrorRatePpm, UInt32 bitErrorRatePpm, UInt32 viterbiErrorRatePpm, Int32 txRxFrequencyOffset)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 48 bytes is the 4-byte head plus 11 four-byte values (10 UInt32 and one Int32): 4 +
            // 11 * 4 = 48.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 48);
            try
            {
                // The 11 values follow in the order that the reads for case 26 expect.
                Network.WriteUInt8(stream, 26); // Message ID used for identifying the GetBerRxStatisticsRsp message at the receiver.
                Network.WriteUInt16(stream, sequenceId); // Used to connect the response to the request with the same ID.
                BaseTypesSerialization.WriteEnum8(stream, executeResult); // Result of the request.
                Network.WriteUInt32(stream, measurementValid); // Measurement valid
                Network.WriteUInt32(stream, framesWithValidHeader); // Frames with valid header
                Network.WriteUInt32(stream, framesWithInvalidHeader); // Frames with invalid header
                Network.WriteUInt32(stream, framesLost); // Frames lost
                Network.WriteUInt32(stream, bitErrors); // Bit errors
                Network.WriteUInt32(stream, bitsPerFrame); // Bits per frame
                Network.WriteUInt32(stream, viterbiErrors); // Viterbi Errors
                Network.WriteUInt32(stream, packetErrorRatePpm); // Packet error rate
                Network.WriteUInt32(stream, bitErrorRatePpm); // Bit error rate
                Network.WriteUInt32(stream, viterbiErrorRatePpm); // Viterbi Error rate
                // The offset is written signed, since it can lie below or above the middle
                // frequency, and the reader for ID 26 reads it with ReadInt32.
                Network.WriteInt32(stream, txRxFrequencyOffset); // Offset frequency from middle frequency
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        /// <summary>Parse any EngMarconi message.</summary>
        public static void HandleMessage(IEngMarconiMessageHandler handler, IStreamReader stream, ILog log)
        {
            // All three arguments are checked before the ID byte is read, so a null argument never
            // consumes input from the stream.
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            // The first byte of every message is its ID, read before anything else, so the switch
            // below must list the same IDs the writers in this class put first on the wire.
            // Requests use odd IDs and each response uses its request's ID plus one, for example
            // GetVersionReq is 1 and GetVersionRsp is 2.
            byte msgId = Network.ReadUInt8(stream);
            bool processed;
            switch (msgId)
            {
                case 1:
                {
                    GetVersionReq msg = new GetVersionReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleGetVersionReq(msg);
                    break;
                }
                case 3:
                {
                    GetPowerStateReq msg = new GetPowerStateReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleGetPowerStateReq(msg);
                    break;
                }
                case 5:
                {
                    ChangePowerStateReq msg = new ChangePowerStateReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    // The reads in each case follow the exact field order of the matching writer.
                    // Reordering either side shifts every field that comes after the change.
                    msg.powerState = BaseTypesSerialization.ReadEnum8<EngMarconi.PowerState>(stream); // Identifier of the power state the Engine Platform shall change into
                    processed = handler.TryHandleChangePowerStateReq(msg);
                    break;
                }
                case 7:
                {
                    ResetReq msg = new ResetReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleResetReq(msg);
                    break;
                }
                case 9:
                {
                    SpiThroughputTestReq msg = new SpiThroughputTestReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    msg.numOfRepetitions = Network.ReadUInt16(stream); // Number of repetitions
                    msg.turboMode = BaseTypesSerialization.ReadEnum8<EngMarconi.TurboMode>(stream); // Switches the turbo mode on or off
                    processed = handler.TryHandleSpiThroughputTestReq(msg);
                    break;
                }
                case 11:
                {
                    GetLinkStatisticsReq msg = new GetLinkStatisticsReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleGetLinkStatisticsReq(msg);
                    break;
                }
                case 13:
                {
                    BerTxBurstTestReq msg = new BerTxBurstTestReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    msg.txPower = Network.ReadUInt8(stream); // Transmit power
                    msg.antenna = BaseTypesSerialization.ReadEnum8<EngMarconi.WirelessInterface>(stream); // Wireless transmit interface currently used
                    // The half-power flag is read as one byte, matching the single byte written by
                    // _SendBerTxBurstTestReq.
                    msg.halfPower = BaseTypesSerialization.ReadBool(stream); // HalfPower active (-6dB) yes/no=TRUE/FALSE
                    processed = handler.TryHandleBerTxBurstTestReq(msg);
                    break;
                }
                case 15:
                {
                    TrimmDeviceReq msg = new TrimmDeviceReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    msg.mode = BaseTypesSerialization.ReadEnum8<EngMarconi.TrimmingMode>(stream); // defines the operation mode of the TrimmDevice response function
                    msg.sysFroCoarse = Network.ReadUInt8(stream); // system fro coarse trim value
                    msg.sysFroFine = Network.ReadUInt8(stream); // system fro fine trim value
                    msg.bbFroCoarse = Network.ReadUInt8(stream); // baseband fro coarse trim value
                    msg.bbFroFine = Network.ReadUInt8(stream); // baseband fro fine trim value
                    processed = handler.TryHandleTrimmDeviceReq(msg);
                    break;
                }
                case 17:
                {
                    SetTunnelModeReq msg = new SetTunnelModeReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    msg.enable = BaseTypesSerialization.ReadBool(stream); // switches the Tunnel mode on or off
                    processed = handler.TryHandleSetTunnelModeReq(msg);
                    break;
                }
                case 19:
                {
                    TunnelSendReq msg = new TunnelSendReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    msg.timeoutMs = Network.ReadUInt32(stream); // timeout for the remote, milliseconds
                    // The two byte readers match the writer's layout of a 1-byte length followed
                    // by byte elements. They must stay paired with the writer in
                    // _SendTunnelSendReq.
                    msg.data = BaseTypesSerialization.CreateDynamicArrayReader<Byte, Byte>(Network.ReadUInt8, Network.ReadUInt8)(stream); // Tunneled data sent by the host
                    processed = handler.TryHandleTunnelSendReq(msg);
                    break;
                }
                case 21:
                {
                    TunnelReceiveReq msg = new TunnelReceiveReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleTunnelReceiveReq(msg);
                    break;
                }
                case 23:
                {
                    BerRxEndlessReq msg = new BerRxEndlessReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleBerRxEndlessReq(msg);
                    break;
                }
                case 25:
                {
                    GetBerRxStatisticsReq msg = new GetBerRxStatisticsReq();
                    msg.sequenceId = Network.ReadUInt16(stream); // Unique ID which identifies this request – needed to associate a response to this request.
                    processed = handler.TryHandleGetBerRxStatisticsReq(msg);
                    break;
                }
                case 2:
                {
                    GetVersionRsp msg = new GetVersionRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    // The fixed count of 8 must equal the writer's count in _SendGetVersionRsp, or
                    // every later field in this message is read from the wrong offset.
                    msg.version = BaseTypesSerialization.CreateFixedArrayReader<Byte>(8, Network.ReadUInt8)(stream); // Version number (e.g. 1.0.0).
                    msg.hwVersion = Network.ReadUInt8(stream); // Hardware version
                    msg.romVersion = Network.ReadUInt8(stream); // Rom version
                    msg.ramVersion = Network.ReadUInt8(stream); // Ram version
                    msg.ramVariant = Network.ReadUInt8(stream); // Ram variant
                    msg.airInterface = Network.ReadUInt8(stream); // AIR/CBUS version
                    msg.hostInterface = Network.ReadUInt8(stream); // Host Interface
                    msg.debugFlag = Network.ReadUInt8(stream); // Debug or Release flag
                    msg.buildYear = Network.ReadUInt8(stream); // year when the image was build - since 2000
                    msg.buildMonth = Network.ReadUInt8(stream); // month when the image was build
                    msg.buildDay = Network.ReadUInt8(stream); // day when the image was build
                    msg.svnRev = Network.ReadUInt32(stream); // svn revision number of the latest change in that image
                    processed = handler.TryHandleGetVersionRsp(msg);
                    break;
                }
                case 4:
                {
                    GetPowerStateRsp msg = new GetPowerStateRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    msg.powerState = BaseTypesSerialization.ReadEnum8<EngMarconi.PowerState>(stream); // current power state of the system
                    processed = handler.TryHandleGetPowerStateRsp(msg);
                    break;
                }
                case 6:
                {
                    ChangePowerStateRsp msg = new ChangePowerStateRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleChangePowerStateRsp(msg);
                    break;
                }
                case 8:
                {
                    ResetRsp msg = new ResetRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleResetRsp(msg);
                    break;
                }
                case 10:
                {
                    SpiThroughputTestRsp msg = new SpiThroughputTestRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    msg.numOfBytesWritten = Network.ReadUInt32(stream); // number of bytes written
                    msg.durationMs = Network.ReadUInt32(stream); // test duration in ms
                    msg.throughputKbps = Network.ReadUInt32(stream); // average throughput in kbps
                    processed = handler.TryHandleSpiThroughputTestRsp(msg);
                    break;
                }
                case 12:
                {
                    GetLinkStatisticsRsp msg = new GetLinkStatisticsRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    msg.rxValidFrames = Network.ReadUInt32(stream); // Rx Valid frames count
                    msg.rxValidCorrPeak = Network.ReadUInt32(stream); // Rx Valid frames correlator peak
                    msg.rxValidNbRssi = Network.ReadUInt32(stream); // Rx Valid frames NbRssi (division by 8)
                    msg.rxValidNbRssiSymb = Network.ReadUInt32(stream); // Rx Valid frames NbRssi symbols used for average
                    msg.rxValidDevm = Network.ReadUInt32(stream); // Rx Valid frames Dev (division by 128)
                    msg.rxValidDevmSymb = Network.ReadUInt32(stream); // Rx Valid frames Dev symbols used for average
                    msg.rxValidDevmDb = Network.ReadUInt32(stream); // Rx Valid frames Dev (logarithmically scaled (division by (20 * 128)))
                    msg.rxInvHeaderFrames = Network.ReadUInt32(stream); // Rx frames with valid HCRC but invalid payload CRC count
                    msg.rxInvHeaderCorrPeak = Network.ReadUInt32(stream); // Rx invalid payload CRC frames correlator peak
                    msg.rxInvHeaderNbRssi = Network.ReadUInt32(stream); // Rx invalid payload CRC frames NbRssi (division by 8)
                    msg.rxInvHeaderNbRssiSymb = Network.ReadUInt32(stream); // Rx invalid payload CRC frames NbRssi symbols used for average
                    msg.rxInvHeaderDevm = Network.ReadUInt32(stream); // Rx invalid payload CRC frames Dev (should be divided by 128)
                    msg.rxInvHeaderDevmSymb = Network.ReadUInt32(stream); // Rx invalid payload CRC frames Dev symbols used for average
                    msg.rxInvHeaderDevmDb = Network.ReadUInt32(stream); // Rx invalid payload CRC frames Dev (logarithmically scaled (division by (20 * 128)))
                    msg.rxInvDataFrames = Network.ReadUInt32(stream); // Rx RX invalid data received frames count
                    msg.rxInvDataCorrPeak = Network.ReadUInt32(stream); // Rx invalid frames correlator peak
                    msg.rxInvDataNbRssi = Network.ReadUInt32(stream); // Rx invalid frames NbRssi (division by 8)
                    msg.rxInvDataNbRssiSymb = Network.ReadUInt32(stream); // Rx invalid frames NbRssi symbols used for average
                    msg.rxInvDataDevm = Network.ReadUInt32(stream); // Rx invalid frames DEV (division by 128)
                    msg.rxInvDataDevmSymb = Network.ReadUInt32(stream); // Rx invalid frames DEV symbols used for average
                    msg.rxInvDataDevmDb = Network.ReadUInt32(stream); // Rx invalid frames Dev (logarithmically scaled (division by (20 * 128)))
                    msg.falsePositiveHCrcs = Network.ReadUInt32(stream); // false positives with HCRC invalid
                    msg.falsePositiveDCrcs = Network.ReadUInt32(stream); // false positives with DCRC invalid
                    processed = handler.TryHandleGetLinkStatisticsRsp(msg);
                    break;
                }
                case 14:
                {
                    BerTxBurstTestRsp msg = new BerTxBurstTestRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleBerTxBurstTestRsp(msg);
                    break;
                }
                case 16:
                {
                    TrimmDeviceRsp msg = new TrimmDeviceRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleTrimmDeviceRsp(msg);
                    break;
                }
                case 18:
                {
                    SetTunnelModeRsp msg = new SetTunnelModeRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleSetTunnelModeRsp(msg);
                    break;
                }
                case 20:
                {
                    TunnelSendRsp msg = new TunnelSendRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleTunnelSendRsp(msg);
                    break;
                }
                case 22:
                {
                    TunnelReceiveRsp msg = new TunnelReceiveRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    // The array is read with a 1-byte length prefix and byte elements, mirroring
                    // _SendTunnelReceiveRsp.
                    msg.data = BaseTypesSerialization.CreateDynamicArrayReader<Byte, Byte>(Network.ReadUInt8, Network.ReadUInt8)(stream); // Data received from the engine/response device
                    processed = handler.TryHandleTunnelReceiveRsp(msg);
                    break;
                }
                case 24:
                {
                    BerRxEndlessRsp msg = new BerRxEndlessRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    processed = handler.TryHandleBerRxEndlessRsp(msg);
                    break;
                }
                case 26:
                {
                    GetBerRxStatisticsRsp msg = new GetBerRxStatisticsRsp();
                    msg.sequenceId = Network.ReadUInt16(stream); // Used to connect the response to the request with the same ID.
                    msg.executeResult = BaseTypesSerialization.ReadEnum8<EngMarconi.ExecuteResult>(stream); // Result of the request.
                    msg.measurementValid = Network.ReadUInt32(stream); // Measurement valid
                    msg.framesWithValidHeader = Network.ReadUInt32(stream); // Frames with valid header
                    msg.framesWithInvalidHeader = Network.ReadUInt32(stream); // Frames with invalid header
                    msg.framesLost = Network.ReadUInt32(stream); // Frames lost
                    msg.bitErrors = Network.ReadUInt32(stream); // Bit errors
                    msg.bitsPerFrame = Network.ReadUInt32(stream); // Bits per frame
                    msg.viterbiErrors = Network.ReadUInt32(stream); // Viterbi Errors
                    msg.packetErrorRatePpm = Network.ReadUInt32(stream); // Packet error rate
                    msg.bitErrorRatePpm = Network.ReadUInt32(stream); // Bit error rate
                    msg.viterbiErrorRatePpm = Network.ReadUInt32(stream); // Viterbi Error rate
                    // This is the only signed field in the message, matching WriteInt32 in the
                    // writer. Reading it as unsigned would turn negative offsets into large
                    // values.
                    msg.txRxFrequencyOffset = Network.ReadInt32(stream); // Offset frequency from middle frequency
                    processed = handler.TryHandleGetBerRxStatisticsRsp(msg);
                    break;
                }
                // An ID outside the known list ends the method here, so only the warning below is
                // logged and the rest of the stream is not read. Returning here also keeps the
                // later check from reading the unassigned processed flag.
                default:
                {
                    // This means there is a bug - the code generation shall only create cases from the above list. Hence, we practically never come here in PROD.
                    HeaderDescriptorBuilder hdr = new HeaderDescriptorBuilder();
                    // Only the message ID goes into the warning, because nothing past the ID byte
                    // has been parsed at this point.
                    hdr.Add("msgId", msgId);
                    log.WarnFormat("ignoring EngMarconi protocol message ({0}) because we don't know how to parse", hdr.ToString());
                    return;
                }
            }
            // A handler that returns false gets only a warning, and the message is not handed to
            // anyone else. Every case above sets processed, which is why this check can run after
            // the switch.
            if (!processed)
            {
                // The message was fully parsed, but no handler accepted it. The warning records
                // its ID so dropped traffic can be traced.
                HeaderDescriptorBuilder hdr = new HeaderDescriptorBuilder();
                hdr.Add("msgId", msgId);
                log.WarnFormat("ignoring EngMarconi protocol spurious message ({0})", hdr.ToString());
            }
        }

        #region Declaration of request messages

        /// <summary>
        /// This is a plain data holder filled by HandleMessage for ID 1. Its fields have no
        /// defaults beyond the language's zero values.
        /// </summary>
        public class GetVersionReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        public class GetPowerStateReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        public class ChangePowerStateReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
              public EngMarconi.PowerState       powerState; /// <summary>Identifier of the power state the Engine Platform shall change into</summary>
        }
        public class ResetReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        public class SpiThroughputTestReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
              public UInt16                numOfRepetitions; /// <summary>Number of repetitions</summary>
              public EngMarconi.TurboMode         turboMode; /// <summary>Switches the turbo mode on or off</summary>
        }
        public class GetLinkStatisticsReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        public class BerTxBurstTestReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
              public Byte                          txPower; /// <summary>Transmit power</summary>
              public EngMarconi.WirelessInterface   antenna; /// <summary>Wireless transmit interface currently used</summary>
              public Boolean                     halfPower; /// <summary>HalfPower active (-6dB) yes/no=TRUE/FALSE</summary>
        }
        public class TrimmDeviceReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
              public EngMarconi.TrimmingMode            mode; /// <summary>defines the operation mode of the TrimmDevice response function</summary>
              public Byte                        sysFroCoarse; /// <summary>system fro coarse trim value</summary>
              public Byte                          sysFroFine; /// <summary>system fro fine trim value</summary>
              public Byte                          bbFroCoarse; /// <summary>baseband fro coarse trim value</summary>
              public Byte                            bbFroFine; /// <summary>baseband fro fine trim value</summary>
        }
        public class SetTunnelModeReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
              public Boolean                         enable; /// <summary>switches the Tunnel mode on or off</summary>
        }
        /// <summary>
        /// data holds the bytes read after the 1-byte length, so it holds at most as many elements
        /// as that length byte allows.
        /// </summary>
        public class TunnelSendReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
              public UInt32                       timeoutMs; /// <summary>timeout for the remote, milliseconds</summary>
              public Byte[]                              data; /// <summary>Tunneled data sent by the host</summary>
        }
        public class TunnelReceiveReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        public class BerRxEndlessReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        public class GetBerRxStatisticsReq
        {
              public UInt16                      sequenceId; /// <summary>Unique ID which identifies this request – needed to associate a response to this request.</summary>
        }
        #endregion
        #region Declaration of response messages

        /// <summary>
        /// version holds the 8 bytes read by the fixed-count reader in HandleMessage.
        /// </summary>
        public class GetVersionRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
                     /// <summary>Version number (e.g. 1.0.0).</summary>
              public Byte[]                          version;
              public Byte                          hwVersion; /// <summary>Hardware version</summary>
              public Byte                         romVersion; /// <summary>Rom version</summary>
              public Byte                         ramVersion; /// <summary>Ram version</summary>
              public Byte                         ramVariant; /// <summary>Ram variant</summary>
              public Byte                        airInterface; /// <summary>AIR/CBUS version</summary>
              public Byte                       hostInterface; /// <summary>Host Interface</summary>
              public Byte                           debugFlag; /// <summary>Debug or Release flag</summary>
              public Byte                           buildYear; /// <summary>year when the image was build - since 2000</summary>
              public Byte                          buildMonth; /// <summary>month when the image was build</summary>
              public Byte                            buildDay; /// <summary>day when the image was build</summary>
              public UInt32                            svnRev; /// <summary>svn revision number of the latest change in that image</summary>
        }
        public class GetPowerStateRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
              public EngMarconi.PowerState        powerState; /// <summary>current power state of the system</summary>
        }
        public class ChangePowerStateRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        public class ResetRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        public class SpiThroughputTestRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
              public UInt32             numOfBytesWritten; /// <summary>number of bytes written</summary>
              public UInt32                    durationMs; /// <summary>test duration in ms</summary>
              public UInt32                 throughputKbps; /// <summary>average throughput in kbps</summary>
        }
        public class GetLinkStatisticsRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
              public UInt32                     rxValidFrames; /// <summary>Rx Valid frames count</summary>
              public UInt32                  rxValidCorrPeak; /// <summary>Rx Valid frames correlator peak</summary>
              public UInt32                      rxValidNbRssi; /// <summary>Rx Valid frames NbRssi (division by 8)</summary>
              public UInt32                  rxValidNbRssiSymb; /// <summary>Rx Valid frames NbRssi symbols used for average</summary>
              public UInt32                         rxValidDevm; /// <summary>Rx Valid frames Dev (division by 128)</summary>
              public UInt32                     rxValidDevmSymb; /// <summary>Rx Valid frames Dev symbols used for average</summary>
              public UInt32                       rxValidDevmDb; /// <summary>Rx Valid frames Dev (logarithmically scaled (division by (20 * 128)))</summary>
              public UInt32                   rxInvHeaderFrames; /// <summary>Rx frames with valid HCRC but invalid payload CRC count</summary>
              public UInt32                rxInvHeaderCorrPeak; /// <summary>Rx invalid payload CRC frames correlator peak</summary>
              public UInt32                    rxInvHeaderNbRssi; /// <summary>Rx invalid payload CRC frames NbRssi (division by 8)</summary>
              public UInt32                rxInvHeaderNbRssiSymb; /// <summary>Rx invalid payload CRC frames NbRssi symbols used for average</summary>
              public UInt32                       rxInvHeaderDevm; /// <summary>Rx invalid payload CRC frames Dev (should be divided by 128)</summary>
              public UInt32                   rxInvHeaderDevmSymb; /// <summary>Rx invalid payload CRC frames Dev symbols used for average</summary>
              public UInt32                     rxInvHeaderDevmDb; /// <summary>Rx invalid payload CRC frames Dev (logarithmically scaled (division by (20 * 128)))</summary>
              public UInt32                     rxInvDataFrames; /// <summary>Rx RX invalid data received frames count</summary>
              public UInt32                  rxInvDataCorrPeak; /// <summary>Rx invalid frames correlator peak</summary>
              public UInt32                      rxInvDataNbRssi; /// <summary>Rx invalid frames NbRssi (division by 8)</summary>
              public UInt32                  rxInvDataNbRssiSymb; /// <summary>Rx invalid frames NbRssi symbols used for average</summary>
              public UInt32                         rxInvDataDevm; /// <summary>Rx invalid frames DEV (division by 128)</summary>
              public UInt32                     rxInvDataDevmSymb; /// <summary>Rx invalid frames DEV symbols used for average</summary>
              public UInt32                       rxInvDataDevmDb; /// <summary>Rx invalid frames Dev (logarithmically scaled (division by (20 * 128)))</summary>
              public UInt32                       falsePositiveHCrcs; /// <summary>false positives with HCRC invalid</summary>
              public UInt32                        falsePositiveDCrcs; /// <summary>false positives with DCRC invalid</summary>
        }
        public class BerTxBurstTestRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        public class TrimmDeviceRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        public class SetTunnelModeRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        public class TunnelSendRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        /// <summary>
        /// data holds the bytes read after the 1-byte length prefix.
        /// </summary>
        public class TunnelReceiveRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
              public Byte[]                              data; /// <summary>Data received from the engine/response device</summary>
        }
        public class BerRxEndlessRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
        }
        public class GetBerRxStatisticsRsp
        {
              public UInt16                      sequenceId; /// <summary>Used to connect the response to the request with the same ID.</summary>
              public EngMarconi.ExecuteResult  executeResult; /// <summary>Result of the request.</summary>
              public UInt32                   measurementValid; /// <summary>Measurement valid</summary>
              public UInt32               framesWithValidHeader; /// <summary>Frames with valid header</summary>
              public UInt32             framesWithInvalidHeader; /// <summary>Frames with invalid header</summary>
              public UInt32                         framesLost; /// <summary>Frames lost</summary>
              public UInt32                          bitErrors; /// <summary>Bit errors</summary>
              public UInt32                       bitsPerFrame; /// <summary>Bits per frame</summary>
              public UInt32                       viterbiErrors; /// <summary>Viterbi Errors</summary>
              public UInt32                    packetErrorRatePpm; /// <summary>Packet error rate</summary>
              public UInt32                      bitErrorRatePpm; /// <summary>Bit error rate</summary>
              public UInt32                  viterbiErrorRatePpm; /// <summary>Viterbi Error rate</summary>
              public Int32                    txRxFrequencyOffset; /// <summary>Offset frequency from middle frequency</summary>
        }
        #endregion
        #endregion
    }
    #endregion


    /// <summary>Handler interface that allows reacting to incoming messages. For each message in the declared protocol, there's a method that can react to that message.</summary>
    public interface IEngMarconiMessageHandler
    {
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleChangePowerStateReq(EngMarconi.ChangePowerStateReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetBerRxStatisticsReq(EngMarconi.GetBerRxStatisticsReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleBerRxEndlessReq(EngMarconi.BerRxEndlessReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleTunnelReceiveReq(EngMarconi.TunnelReceiveReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleTunnelSendReq(EngMarconi.TunnelSendReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleSetTunnelModeReq(EngMarconi.SetTunnelModeReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleTrimmDeviceReq(EngMarconi.TrimmDeviceReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleBerTxBurstTestReq(EngMarconi.BerTxBurstTestReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetLinkStatisticsReq(EngMarconi.GetLinkStatisticsReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleSpiThroughputTestReq(EngMarconi.SpiThroughputTestReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleResetReq(EngMarconi.ResetReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetPowerStateReq(EngMarconi.GetPowerStateReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetVersionReq(EngMarconi.GetVersionReq msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetBerRxStatisticsRsp(EngMarconi.GetBerRxStatisticsRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleBerRxEndlessRsp(EngMarconi.BerRxEndlessRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleTunnelReceiveRsp(EngMarconi.TunnelReceiveRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleTunnelSendRsp(EngMarconi.TunnelSendRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleSetTunnelModeRsp(EngMarconi.SetTunnelModeRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleTrimmDeviceRsp(EngMarconi.TrimmDeviceRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleBerTxBurstTestRsp(EngMarconi.BerTxBurstTestRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetLinkStatisticsRsp(EngMarconi.GetLinkStatisticsRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleSpiThroughputTestRsp(EngMarconi.SpiThroughputTestRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleResetRsp(EngMarconi.ResetRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleChangePowerStateRsp(EngMarconi.ChangePowerStateRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetPowerStateRsp(EngMarconi.GetPowerStateRsp msg);
        /// <summary>Returns true iff you did handle the message. If you don't know the message or skip it for other reasons, return false. Fyi: Never returning true means that the message will always be dropped by the communication stack.</summary>
        bool TryHandleGetVersionRsp(EngMarconi.GetVersionRsp msg);
    }
}
