/*
 * Builds and parses the IfariAudio message set carried over a link layer: audio test mode control,
 * analog audio detection queries, two kinds of microphone calibration, writing, checking and
 * reading two license keys (TTS and CVC), and WSS setup. Each request and each response has a
 * plain field class, a private serializer and a public Send wrapper that checks the client and
 * delegates. A serializer opens a write of a fixed byte count on the client's link layer, writes
 * the message id, the sequence id and the fields, finalizes the message and always ends the write.
 * HandleMessage does the reverse for incoming bytes: it reads the id, fills a new message object
 * in the same field order, hands it to the matching TryHandle method of an
 * IIfariAudioMessageHandler, and logs a warning if the id is unknown or the handler declines. The
 * writers and the reader must agree on ids, field order and fixed array lengths, and each byte
 * count passed to WriteBegin equals the sum of the field sizes written after it.
 */
using System.Diagnostics.CodeAnalysis;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
namespace Norlebex.Wap.Papi.Protocols {
/// <summary>
/// Holds no state of its own: every send works only on the ILinkLayerClient it is given, and every
/// receive works only on the stream, handler and log passed to HandleMessage, so calls do not
/// depend on one another.
/// </summary>
public static class IfariAudio
{
    /// <summary>
    /// Sent as a single byte (WriteEnum8) as the first field after the sequence id of
    /// EnableTestModeReq; the numeric values below are what appears on the wire.
    /// </summary>
    public enum TestMode : byte
    {
        Off = 0,
        ToneGenerator = 1,
        PassThrough = 2,
        PassThroughSetupWss = 3
    }
    /// <summary>
    /// Written as one byte right after testMode in EnableTestModeReq and read back in the same
    /// position.
    /// </summary>
    public enum InputSource : byte
    {
        /// <summary>
        /// No source selected; pass through will be disabled
        /// </summary>
        None = 0,
        /// <summary>
        /// Passthrough using the Line In818 settings
        /// </summary>
        LineIn = 1,
        /// <summary>
        /// Passthrough using the EURO818 settings
        /// </summary>
        Euro = 2,
        /// <summary>
        /// Passthrough using the internal microphone settings
        /// </summary>
        InternalMic = 3,
        /// <summary>
        /// Passthrough using the external microphone settings
        /// </summary>
        ExternalMic = 4
    }
    /// <summary>
    /// The wire value is the position in this list, 0 to 22, not the decibel figure in the name;
    /// for example, Zero goes out as byte 9 and Plus12dB as byte 13. Going by the names, steps from
    /// Minus27dB up to Minus3dB alternate between 3.5 and 2.5 dB, steps from Minus3dB up to
    /// Plus18dB are 3 dB each, and from Plus18dB upward they alternate 3.5 and 2.5 dB again, so a
    /// gain value cannot be computed as a fixed multiple of the index.
    /// </summary>
    public enum InputGain : byte
    {
        Minus27dB = 0,
        Minus23dB5 = 1,
        Minus21dB = 2,
        Minus17dB5 = 3,
        Minus15dB = 4,
        Minus11dB5 = 5,
        Minus9dB = 6,
        Minus5dB5 = 7,
        Minus3dB = 8,
        Zero = 9,
        Plus3dB = 10,
        Plus6dB = 11,
        Plus9dB = 12,
        Plus12dB = 13,
        Plus15dB = 14,
        Plus18dB = 15,
        Plus21dB5 = 16,
        Plus24dB = 17,
        Plus27dB5 = 18,
        Plus30dB = 19,
        Plus33dB5 = 20,
        Plus36dB = 21,
        Plus39dB5 = 22
    }
    /// <summary>
    /// Written as one byte right after the sequence id in every response message, so a response's
    /// outcome sits at the same offset, byte 3, whatever its type; OK is 0.
    /// </summary>
    public enum ExecuteResult : byte
    {
        OK = 0,
        UnsupportedRequest = 1,
        ProcessingError = 2,
        ParameterValueOutOfRange = 3,
        BluecoreCommunicationProblem = 4,
        InvalidPsKeySize = 6,
        SetupWssFailed = 7
    }
    /// <summary>
    /// Carried as one byte in SetupWssReq; the named values are sent as listed, with None at 0,
    /// NoBeaconing at 255, and every other named value even and between 128 and 168.
    /// </summary>
    public enum HibanWssId : byte
    {
        None = 0,
        Notif = 128,
        NotifNoAtt = 130,
        A2dpTv = 132,
        A2dpMic = 134,
        A2dpStrm = 136,
        Jack = 138,
        PcStrm = 140,
        TCoil = 160,
        FmDm = 162,
        DmI2s = 164,
        Hfp = 166,
        HfpWbs = 168,
        NoBeaconing = 255
    }
    /// <summary>
    /// Plain field holder with no behaviour; HandleMessage creates one for each incoming id 0x01,
    /// and its fields are declared in the order they appear on the wire.
    /// </summary>
    public class EnableTestModeReq
    {
        /// <summary>
        /// Every message type in this protocol carries a two-byte sequence id, always written and
        /// read directly after the one-byte message id.
        /// </summary>
        public ushort sequenceId;
        public TestMode testMode;
        public InputSource inputSource;
        /// <summary>
        /// Serialized with WriteBool and counted as one byte in the size passed to WriteBegin.
        /// </summary>
        public bool micBoost;
        public InputGain inputGain;
    }
    /// <summary>
    /// Lays out id 1, sequence id, testMode, inputSource, micBoost and inputGain in that order;
    /// HandleMessage case 0x01 reads them back in the same order, so both must change together.
    /// </summary>
    private static void _SendEnableTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, TestMode testMode, InputSource inputSource, bool micBoost, InputGain inputGain)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // The 7 is the total message size: 1 id byte + 2 sequence id bytes + 4 one-byte fields.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 7);
        try
        {
            // Requests use odd ids and each matching response uses the next even id, so
            // EnableTestModeReq is 1 and EnableTestModeRsp is 2.
            Network.WriteUInt8(stream, 1);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, testMode);
            BaseTypesSerialization.WriteEnum8(stream, inputSource);
            BaseTypesSerialization.WriteBool(stream, micBoost);
            BaseTypesSerialization.WriteEnum8(stream, inputGain);
            // Inside the try so that if any field write throws, the message is not finalized but
            // the finally block still ends the write.
            stream.FinalizeMessage();
        }
        finally
        {
            // Runs whether or not serialization succeeded, so every WriteBegin above is paired
            // with exactly one WriteEnd even when a write or FinalizeMessage throws.
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; the answer, id 0x04, returns an ExecuteResult and five detection
    /// flags.
    /// </summary>
    public class GetAnalogAudioDetectionStateReq
    {
        public ushort sequenceId;
    }
    private static void _SendGetAnalogAudioDetectionStateReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 3 bytes: the id byte plus the two-byte sequence id, with no payload.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 3);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; the answer, id 0x06, returns a fixed 36-byte result.
    /// </summary>
    public class RunMicCalibrationReq
    {
        public ushort sequenceId;
    }
    private static void _SendRunMicCalibrationReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // Same 3-byte layout as every request that has no payload.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 5);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries a TTS license key that is sent as exactly 12 bytes.
    /// </summary>
    public class WriteLicenseKeyTTSReq
    {
        public ushort sequenceId;
        public byte[] licenseKey;
    }
    private static void _SendWriteLicenseKeyTTSReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 15 = 1 id byte + 2 sequence id bytes + 12 key bytes.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 15);
        try
        {
            Network.WriteUInt8(stream, 7);
            Network.WriteUInt16(stream, sequenceId);
            // Builds a writer for a fixed array of 12 elements, each written as one byte, and
            // applies it to licenseKey; the same length 12 is used by ReadLicenseKeyTTSRsp and by
            // the reader in HandleMessage case 0x07, so changing one means changing all of them.
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(12, Network.WriteUInt8)(stream, licenseKey);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; the answer, id 0x0A, carries an ExecuteResult and an isValid
    /// flag.
    /// </summary>
    public class CheckLicenseKeyTTSReq
    {
        public ushort sequenceId;
    }
    private static void _SendCheckLicenseKeyTTSReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 9);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries a CVC license key, which is sent as 10 bytes where the TTS key is 12.
    /// </summary>
    public class WriteLicenseKeyCVCReq
    {
        public ushort sequenceId;
        public byte[] licenseKey;
    }
    private static void _SendWriteLicenseKeyCVCReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 13 = 1 id byte + 2 sequence id bytes + 10 key bytes.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 13);
        try
        {
            Network.WriteUInt8(stream, 11);
            Network.WriteUInt16(stream, sequenceId);
            // Fixed 10-element byte writer; matches the readers in HandleMessage cases 0x0B and
            // 0x12 and the writer in _SendReadLicenseKeyCVCRsp.
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(10, Network.WriteUInt8)(stream, licenseKey);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; the answer, id 0x0E, has the same layout as the TTS check
    /// answer.
    /// </summary>
    public class CheckLicenseKeyCVCReq
    {
        public ushort sequenceId;
    }
    private static void _SendCheckLicenseKeyCVCReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 13);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; the key itself comes back in ReadLicenseKeyTTSRsp, id 0x10, as
    /// 12 bytes.
    /// </summary>
    public class ReadLicenseKeyTTSReq
    {
        public ushort sequenceId;
    }
    private static void _SendReadLicenseKeyTTSReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 15);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; the key comes back in ReadLicenseKeyCVCRsp, id 0x12, as 10
    /// bytes.
    /// </summary>
    public class ReadLicenseKeyCVCReq
    {
        public ushort sequenceId;
    }
    private static void _SendReadLicenseKeyCVCReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 17);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Selects a WSS by its one-byte HibanWssId; the outcome comes back in SetupWssRsp, id 0x14.
    /// </summary>
    public class SetupWssReq
    {
        public ushort sequenceId;
        public HibanWssId hibanWssId;
    }
    private static void _SendSetupWssReq(ILinkLayerClient ctrl, ushort sequenceId, HibanWssId hibanWssId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 4 = 1 id byte + 2 sequence id bytes + 1 HibanWssId byte.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try
        {
            Network.WriteUInt8(stream, 19);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, hibanWssId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Carries only a sequence id; its answer, id 0x16, returns a 60-byte result where
    /// RunMicCalibrationRsp returns 36.
    /// </summary>
    public class RunMicCalibrationWbReq
    {
        public ushort sequenceId;
    }
    private static void _SendRunMicCalibrationWbReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 21);
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Every response starts with the same three fields: id, sequenceId and executeResult; this one
    /// carries nothing more.
    /// </summary>
    public class EnableTestModeRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
    }
    private static void _SendEnableTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 4 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte, the smallest response size.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try
        {
            Network.WriteUInt8(stream, 2);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Five detection flags follow executeResult, each a single byte on the wire.
    /// </summary>
    public class GetAnalogAudioDetectionStateRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public bool linePlugDetected;
        public bool extMicDetected;
        public bool lineIntDetected;
        public bool euroCurrDetected;
        public bool euroIntDetected;
    }
    private static void _SendGetAnalogAudioDetectionStateRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool linePlugDetected, bool extMicDetected, bool lineIntDetected, bool euroCurrDetected, bool euroIntDetected)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 9 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte + 5 one-byte flags.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 9);
        try
        {
            Network.WriteUInt8(stream, 4);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            // The five flags are written in declaration order and read in the same order in
            // HandleMessage case 0x04; swapping two lines here without swapping them there would
            // swap the meaning of those flags on the receiving side.
            BaseTypesSerialization.WriteBool(stream, linePlugDetected);
            BaseTypesSerialization.WriteBool(stream, extMicDetected);
            BaseTypesSerialization.WriteBool(stream, lineIntDetected);
            BaseTypesSerialization.WriteBool(stream, euroCurrDetected);
            BaseTypesSerialization.WriteBool(stream, euroIntDetected);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// The result field is a fixed 36-byte block written and read without interpretation here.
    /// </summary>
    public class RunMicCalibrationRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public byte[] result;
    }
    private static void _SendRunMicCalibrationRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] result)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 40 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte + 36 result bytes.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 40);
        try
        {
            Network.WriteUInt8(stream, 6);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            // Writes exactly 36 one-byte elements from result; HandleMessage case 0x06 reads back
            // the same count.
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(36, Network.WriteUInt8)(stream, result);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    public class WriteLicenseKeyTTSRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
    }
    /// <summary>
    /// Only reports the outcome of a TTS key write; it carries no key.
    /// </summary>
    private static void _SendWriteLicenseKeyTTSRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try
        {
            Network.WriteUInt8(stream, 8);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// isValid follows executeResult, so the receiver gets both whether the check ran and its
    /// outcome.
    /// </summary>
    public class CheckLicenseKeyTTSRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public bool isValid;
    }
    private static void _SendCheckLicenseKeyTTSRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool isValid)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 5 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte + 1 isValid byte.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
        try
        {
            Network.WriteUInt8(stream, 10);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            BaseTypesSerialization.WriteBool(stream, isValid);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    public class WriteLicenseKeyCVCRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
    }
    /// <summary>
    /// Layout is identical to WriteLicenseKeyTTSRsp; only the id, 12, differs.
    /// </summary>
    private static void _SendWriteLicenseKeyCVCRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try
        {
            Network.WriteUInt8(stream, 12);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    public class CheckLicenseKeyCVCRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public bool isValid;
    }
    /// <summary>
    /// Layout is identical to the TTS check response; only the id, 14, differs.
    /// </summary>
    private static void _SendCheckLicenseKeyCVCRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool isValid)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
        try
        {
            Network.WriteUInt8(stream, 14);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            BaseTypesSerialization.WriteBool(stream, isValid);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Returns the 12-byte TTS key after the usual response header.
    /// </summary>
    public class ReadLicenseKeyTTSRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public byte[] licenseKey;
    }
    private static void _SendReadLicenseKeyTTSRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 16 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte + 12 key bytes.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 16);
        try
        {
            Network.WriteUInt8(stream, 16);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(12, Network.WriteUInt8)(stream, licenseKey);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Returns the 10-byte CVC key after the usual response header.
    /// </summary>
    public class ReadLicenseKeyCVCRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public byte[] licenseKey;
    }
    private static void _SendReadLicenseKeyCVCRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 14 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte + 10 key bytes.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 14);
        try
        {
            Network.WriteUInt8(stream, 18);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(10, Network.WriteUInt8)(stream, licenseKey);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    public class SetupWssRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
    }
    /// <summary>
    /// Reports only the outcome of the WSS setup; the HibanWssId from the request is not echoed
    /// back.
    /// </summary>
    private static void _SendSetupWssRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
        try
        {
            Network.WriteUInt8(stream, 20);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// The wideband calibration result is a fixed 60-byte block.
    /// </summary>
    public class RunMicCalibrationWbRsp
    {
        public ushort sequenceId;
        public ExecuteResult executeResult;
        public byte[] result;
    }
    private static void _SendRunMicCalibrationWbRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] result)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // 64 = 1 id byte + 2 sequence id bytes + 1 ExecuteResult byte + 60 result bytes, the
        // largest message in this protocol.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 64);
        try
        {
            Network.WriteUInt8(stream, 22);
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8(stream, executeResult);
            // Writes exactly 60 one-byte elements; HandleMessage case 0x16 reads back the same
            // count.
            BaseTypesSerialization.CreateFixedArrayWriter<byte>(60, Network.WriteUInt8)(stream, result);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }
    /// <summary>
    /// Public entry points for the request side: each checks ctrl and then delegates to the private
    /// serializer of the same name, which checks ctrl again before opening the write.
    /// </summary>
    public static void SendEnableTestModeReq(ILinkLayerClient ctrl, ushort sequenceId, TestMode testMode, InputSource inputSource, bool micBoost, InputGain inputGain)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendEnableTestModeReq(ctrl, sequenceId, testMode, inputSource, micBoost, inputGain);
    }
    /// <summary>
    /// Sends the 3-byte detection-state request; the reply arrives through HandleMessage as id
    /// 0x04.
    /// </summary>
    public static void SendGetAnalogAudioDetectionStateReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendGetAnalogAudioDetectionStateReq(ctrl, sequenceId);
    }
    public static void SendRunMicCalibrationReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendRunMicCalibrationReq(ctrl, sequenceId);
    }
    /// <summary>
    /// The key array is passed through unchanged to the 12-element fixed writer.
    /// </summary>
    public static void SendWriteLicenseKeyTTSReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendWriteLicenseKeyTTSReq(ctrl, sequenceId, licenseKey);
    }
    public static void SendCheckLicenseKeyTTSReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendCheckLicenseKeyTTSReq(ctrl, sequenceId);
    }
    /// <summary>
    /// The key array is passed through unchanged to the 10-element fixed writer.
    /// </summary>
    public static void SendWriteLicenseKeyCVCReq(ILinkLayerClient ctrl, ushort sequenceId, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendWriteLicenseKeyCVCReq(ctrl, sequenceId, licenseKey);
    }
    public static void SendCheckLicenseKeyCVCReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendCheckLicenseKeyCVCReq(ctrl, sequenceId);
    }
    public static void SendReadLicenseKeyTTSReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendReadLicenseKeyTTSReq(ctrl, sequenceId);
    }
    public static void SendReadLicenseKeyCVCReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendReadLicenseKeyCVCReq(ctrl, sequenceId);
    }
    /// <summary>
    /// Sends the 4-byte WSS setup request; the outcome comes back as SetupWssRsp.
    /// </summary>
    public static void SendSetupWssReq(ILinkLayerClient ctrl, ushort sequenceId, HibanWssId hibanWssId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendSetupWssReq(ctrl, sequenceId, hibanWssId);
    }
    public static void SendRunMicCalibrationWbReq(ILinkLayerClient ctrl, ushort sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendRunMicCalibrationWbReq(ctrl, sequenceId);
    }
    /// <summary>
    /// Public entry points for the responding side, each writing one response message with the
    /// sequenceId given by the caller.
    /// </summary>
    public static void SendEnableTestModeRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendEnableTestModeRsp(ctrl, sequenceId, executeResult);
    }
    /// <summary>
    /// Passes the five detection flags in the order the serializer writes them.
    /// </summary>
    public static void SendGetAnalogAudioDetectionStateRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool linePlugDetected, bool extMicDetected, bool lineIntDetected, bool euroCurrDetected, bool euroIntDetected)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendGetAnalogAudioDetectionStateRsp(ctrl, sequenceId, executeResult, linePlugDetected, extMicDetected, lineIntDetected, euroCurrDetected, euroIntDetected);
    }
    /// <summary>
    /// result is handed to the 36-element fixed writer without any change.
    /// </summary>
    public static void SendRunMicCalibrationRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] result)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendRunMicCalibrationRsp(ctrl, sequenceId, executeResult, result);
    }
    public static void SendWriteLicenseKeyTTSRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendWriteLicenseKeyTTSRsp(ctrl, sequenceId, executeResult);
    }
    public static void SendCheckLicenseKeyTTSRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool isValid)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendCheckLicenseKeyTTSRsp(ctrl, sequenceId, executeResult, isValid);
    }
    public static void SendWriteLicenseKeyCVCRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendWriteLicenseKeyCVCRsp(ctrl, sequenceId, executeResult);
    }
    public static void SendCheckLicenseKeyCVCRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool isValid)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendCheckLicenseKeyCVCRsp(ctrl, sequenceId, executeResult, isValid);
    }
    /// <summary>
    /// licenseKey goes to a 12-element fixed writer, as in the TTS write request.
    /// </summary>
    public static void SendReadLicenseKeyTTSRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendReadLicenseKeyTTSRsp(ctrl, sequenceId, executeResult, licenseKey);
    }
    /// <summary>
    /// licenseKey goes to a 10-element fixed writer, as in the CVC write request.
    /// </summary>
    public static void SendReadLicenseKeyCVCRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] licenseKey)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendReadLicenseKeyCVCRsp(ctrl, sequenceId, executeResult, licenseKey);
    }
    public static void SendSetupWssRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendSetupWssRsp(ctrl, sequenceId, executeResult);
    }
    /// <summary>
    /// result is handed to the 60-element fixed writer without any change.
    /// </summary>
    public static void SendRunMicCalibrationWbRsp(ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, byte[] result)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        _SendRunMicCalibrationWbRsp(ctrl, sequenceId, executeResult, result);
    }
    /// <summary>
    /// Silences the code analysis rule about validating public method arguments; the Guard calls at
    /// the top of the method perform that check.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Checked with Guard class.")]
    public static void HandleMessage(IIfariAudioMessageHandler handler, IStreamReader stream, ILog log)
    {
        Guard.ArgumentNotNull(handler, "handler");
        Guard.ArgumentNotNull(stream, "stream");
        Guard.ArgumentNotNull(log, "log");
        // The first byte selects the message type and must be read before any field, since the
        // message size and layout depend on it.
        var msgId = Network.ReadUInt8(stream);
        bool handled;
        // Each case mirrors one private serializer, reading the fields back in the order they were
        // written after the id byte; requests come first, then responses.
        switch (msgId)
        {
        case 0x01: {
            var msg = new EnableTestModeReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            // The @ prefix is only C# verbatim identifier syntax and names the same TestMode enum;
            // ReadEnum8 reads one byte as the enum.
            msg.testMode = BaseTypesSerialization.ReadEnum8<@TestMode>(stream);
            msg.inputSource = BaseTypesSerialization.ReadEnum8<@InputSource>(stream);
            msg.micBoost = BaseTypesSerialization.ReadBool(stream);
            msg.inputGain = BaseTypesSerialization.ReadEnum8<@InputGain>(stream);
            // The handler returns whether it accepted the message; the result is checked after the
            // switch.
            handled = handler.TryHandleEnableTestModeReq(msg);
            break;
        }
        case 0x03: {
            var msg = new GetAnalogAudioDetectionStateReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleGetAnalogAudioDetectionStateReq(msg);
            break;
        }
        case 0x05: {
            var msg = new RunMicCalibrationReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleRunMicCalibrationReq(msg);
            break;
        }
        case 0x07: {
            var msg = new WriteLicenseKeyTTSReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            // Reads exactly 12 bytes, matching the fixed writer in _SendWriteLicenseKeyTTSReq.
            msg.licenseKey = BaseTypesSerialization.CreateFixedArrayReader<byte>(12, Network.ReadUInt8)(stream);
            handled = handler.TryHandleWriteLicenseKeyTTSReq(msg);
            break;
        }
        case 0x09: {
            var msg = new CheckLicenseKeyTTSReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleCheckLicenseKeyTTSReq(msg);
            break;
        }
        case 0x0B: {
            var msg = new WriteLicenseKeyCVCReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            // Reads exactly 10 bytes, matching the fixed writer in _SendWriteLicenseKeyCVCReq.
            msg.licenseKey = BaseTypesSerialization.CreateFixedArrayReader<byte>(10, Network.ReadUInt8)(stream);
            handled = handler.TryHandleWriteLicenseKeyCVCReq(msg);
            break;
        }
        case 0x0D: {
            var msg = new CheckLicenseKeyCVCReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleCheckLicenseKeyCVCReq(msg);
            break;
        }
        case 0x0F: {
            var msg = new ReadLicenseKeyTTSReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleReadLicenseKeyTTSReq(msg);
            break;
        }
        case 0x11: {
            var msg = new ReadLicenseKeyCVCReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleReadLicenseKeyCVCReq(msg);
            break;
        }
        case 0x13: {
            var msg = new SetupWssReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            // One byte read as HibanWssId, the same width SetupWssReq is written with.
            msg.hibanWssId = BaseTypesSerialization.ReadEnum8<@HibanWssId>(stream);
            handled = handler.TryHandleSetupWssReq(msg);
            break;
        }
        case 0x15: {
            var msg = new RunMicCalibrationWbReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleRunMicCalibrationWbReq(msg);
            break;
        }
        // Response cases start here; each reads sequenceId and then executeResult before any
        // type-specific field.
        case 0x02: {
            var msg = new EnableTestModeRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            handled = handler.TryHandleEnableTestModeRsp(msg);
            break;
        }
        case 0x04: {
            var msg = new GetAnalogAudioDetectionStateRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            // The five flags are read in the same order _SendGetAnalogAudioDetectionStateRsp
            // writes them.
            msg.linePlugDetected = BaseTypesSerialization.ReadBool(stream);
            msg.extMicDetected = BaseTypesSerialization.ReadBool(stream);
            msg.lineIntDetected = BaseTypesSerialization.ReadBool(stream);
            msg.euroCurrDetected = BaseTypesSerialization.ReadBool(stream);
            msg.euroIntDetected = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleGetAnalogAudioDetectionStateRsp(msg);
            break;
        }
        case 0x06: {
            var msg = new RunMicCalibrationRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            // Reads the 36-byte calibration result written by _SendRunMicCalibrationRsp.
            msg.result = BaseTypesSerialization.CreateFixedArrayReader<byte>(36, Network.ReadUInt8)(stream);
            handled = handler.TryHandleRunMicCalibrationRsp(msg);
            break;
        }
        case 0x08: {
            var msg = new WriteLicenseKeyTTSRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            handled = handler.TryHandleWriteLicenseKeyTTSRsp(msg);
            break;
        }
        case 0x0A: {
            var msg = new CheckLicenseKeyTTSRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            // isValid comes after executeResult, as written by _SendCheckLicenseKeyTTSRsp.
            msg.isValid = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleCheckLicenseKeyTTSRsp(msg);
            break;
        }
        case 0x0C: {
            var msg = new WriteLicenseKeyCVCRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            handled = handler.TryHandleWriteLicenseKeyCVCRsp(msg);
            break;
        }
        case 0x0E: {
            var msg = new CheckLicenseKeyCVCRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            msg.isValid = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleCheckLicenseKeyCVCRsp(msg);
            break;
        }
        case 0x10: {
            var msg = new ReadLicenseKeyTTSRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            // Reads the 12-byte TTS key; same length as the write request in case 0x07.
            msg.licenseKey = BaseTypesSerialization.CreateFixedArrayReader<byte>(12, Network.ReadUInt8)(stream);
            handled = handler.TryHandleReadLicenseKeyTTSRsp(msg);
            break;
        }
        case 0x12: {
            var msg = new ReadLicenseKeyCVCRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            // Reads the 10-byte CVC key; same length as the write request in case 0x0B.
            msg.licenseKey = BaseTypesSerialization.CreateFixedArrayReader<byte>(10, Network.ReadUInt8)(stream);
            handled = handler.TryHandleReadLicenseKeyCVCRsp(msg);
            break;
        }
        case 0x14: {
            var msg = new SetupWssRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            handled = handler.TryHandleSetupWssRsp(msg);
            break;
        }
        case 0x16: {
            var msg = new RunMicCalibrationWbRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.executeResult = BaseTypesSerialization.ReadEnum8<@ExecuteResult>(stream);
            // Reads the 60-byte wideband calibration result written by
            // _SendRunMicCalibrationWbRsp.
            msg.result = BaseTypesSerialization.CreateFixedArrayReader<byte>(60, Network.ReadUInt8)(stream);
            handled = handler.TryHandleRunMicCalibrationWbRsp(msg);
            break;
        }
        // An id with no case: nothing past the id byte is read, and only the id goes into the
        // warning.
        default: {
                var hdr = new HeaderDescriptorBuilder();
                hdr.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariAudio protocol message ({0}) because we don't know how to parse", new object[] { hdr.ToString() });
                // Returning here is required because handled is never assigned on this path, so
                // the check after the switch could not read it; it also keeps unknown ids apart
                // from the spurious-message warning.
                return;
            }
        }
        // Reached only for known ids whose handler returned false: the message was fully parsed
        // but not used, which is logged as a warning and not thrown.
        if ( ! handled)
        {
            var hdr = new HeaderDescriptorBuilder();
            hdr.Add("msgId", msgId);
            log.WarnFormat("ignoring IfariAudio protocol spurious message ({0})", new object[] { hdr.ToString() });
        }
    }
}
}
