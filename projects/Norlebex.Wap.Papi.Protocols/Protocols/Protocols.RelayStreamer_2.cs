/*
 * Defines the RelayStreamer_2 message protocol: payload enums and fragment types, one plain class
 * per message, private builders that serialize a message into a link-layer write, public wrappers
 * that callers use to send, and HandleMessage, which parses an incoming message and passes it to a
 * handler. Every message starts with a one-byte message id and a two-byte sequenceId. Each
 * response uses the id one above its request's odd id; the two indications use 23 and 39. Fields
 * carry no tags, so a builder's write order and the matching parse branch must stay in step. The
 * two fragment-list responses are split across several messages sized to the client's MaxMsgSize.
 */
namespace Norlebex.Wap.Papi.Protocols
{

using System;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

/// <summary>
/// Static holder for the whole protocol, so nothing here keeps state between calls. The only
/// mutable data is inside the Guid and Blob objects that callers pass in, and the fragment wrappers
/// change it.
/// </summary>
public static class RelayStreamer_2
{
    /// <summary>
    /// Sent as one byte after batteryLevel in GetBatteryRsp and BatteryChangedInd. Each member's
    /// number is fixed explicitly, so reordering members does not change what goes on the wire.
    /// </summary>
    public enum BatteryState : byte {
        VeryLow = 0x00,
        Low = 0x01,
        Medium = 0x02,
        Full = 0x03
    }

    /// <summary>
    /// Byte-sized enum with explicit values. The numbers, not the member order, are what a peer
    /// sees, so changing a value changes the protocol.
    /// </summary>
    public enum BeepOrVoiceEnum : byte {
        Voice = 0x00,
        Beep = 0x01
    }

    /// <summary>
    /// Two-valued byte enum; only its explicit numbers 0 and 1 matter to a peer.
    /// </summary>
    public enum CallerIdentEnum : byte {
        Disabled = 0x00,
        Enabled = 0x01
    }

    /// <summary>
    /// Selector written as one byte by ConfigGetReq and ConfigSetReq and read back with ReadEnum8.
    /// The codes are sparse (0, 1, 2, 7, then 0x0A to 0x0D), so a new element needs an explicitly
    /// chosen unused number, not the next free position.
    /// </summary>
    public enum ConfigElement : byte {
        BeepOrVoice = 0x00,
        VoiceAlertMode = 0x01,
        VoiceLang = 0x02,
        CallerIdent = 0x07,
        MainButtonLong = 0x0A,
        MainButtonLongDuringPhoneCall = 0x0B,
        FunctionButtonLong = 0x0C,
        FunctionButtonLongDuringPhoneCall = 0x0D
    }

    /// <summary>
    /// One-byte selector for the string-valued config messages (ids 29 to 32); its single member is
    /// 0.
    /// </summary>
    public enum ConfigStringElement : byte {
        PredefinedDialNumber = 0x00
    }

    /// <summary>
    /// Explicit values 0, 20 and 21 are shared with MainButtonLongDuringPhoneCallEnum, so the same
    /// number means the same action for either button.
    /// </summary>
    public enum FunctionButtonLongDuringPhoneCallEnum : byte {
        None = 0,
        TransferCall = 20,
        HoldCall = 21
    }

    /// <summary>
    /// Values 17, 18 and 22 match the same members in MainButtonLongEnum, which adds 16 for Dect.
    /// </summary>
    public enum FunctionButtonLongEnum : byte {
        None = 0,
        VoiceDial = 17,
        LastNoDial = 18,
        PredefinedDialNumber = 22
    }

    /// <summary>
    /// Carried as the single payload byte of KeysActionInd after the sequenceId.
    /// </summary>
    public enum KeyAction : byte {
        VolumeUp = 0x00,
        VolumeDown = 0x01,
        KeysLocked = 0x02,
        KeysUnlocked = 0x03
    }

    /// <summary>
    /// Same numbering as FunctionButtonLongDuringPhoneCallEnum; 0 is None.
    /// </summary>
    public enum MainButtonLongDuringPhoneCallEnum : byte {
        None = 0,
        TransferCall = 20,
        HoldCall = 21
    }

    /// <summary>
    /// Sparse numbering, from 16 to 18 and then 22; only the explicit numbers matter on the wire.
    /// </summary>
    public enum MainButtonLongEnum : byte {
        None = 0,
        Dect = 16,
        VoiceDial = 17,
        LastNoDial = 18,
        PredefinedDialNumber = 22
    }

    /// <summary>
    /// Status byte that every response message writes immediately after its sequenceId, and the
    /// first field HandleMessage reads after the sequenceId in each response branch.
    /// </summary>
    public enum Result : byte {
        Ok = 0x00,
        Failed = 0x01
    }

    /// <summary>
    /// Ordered levels 0 to 3 with explicit numbers.
    /// </summary>
    public enum VoiceAlertModeEnum : byte {
        None = 0,
        WarningsOnly = 1,
        Standard = 2,
        Detailed = 3
    }

    /// <summary>
    /// Numbering has gaps (6, 9, 10, 12 and 13 have no member), so values cannot be treated as a
    /// dense range or used as array indexes.
    /// </summary>
    public enum VoiceLangEnum : byte {
        AmericanEnglish = 1,
        French = 2,
        Italian = 3,
        German = 4,
        SpanishEuropean = 5,
        BrazilianPortuguese = 7,
        MandarinChinese = 8,
        Polish = 11,
        Dutch = 14,
        Japanese = 15
    }

    /// <summary>
    /// Fragmentable byte list with 16-bit counters, used by GetFittingBlobRsp. Length is the whole
    /// list size, while Iterator and IteratorLength describe the one slice that a single message
    /// carries.
    /// </summary>
    public class Blob
    {
        /// <summary>
        /// Total number of bytes in the whole blob, repeated unchanged in every fragment.
        /// </summary>
        public UInt16 Length { get; set; }
        /// <summary>
        /// Offset of the current fragment within the whole blob; advanced by SendGetFittingBlobRsp
        /// before each message.
        /// </summary>
        public UInt16 Iterator { get; set; }
        /// <summary>
        /// Number of bytes in the current fragment; also the count the writer copies and the reader
        /// allocates.
        /// </summary>
        public UInt16 IteratorLength { get; set; }
        /// <summary>
        /// On the sending side this holds the whole blob and the writer indexes it at Iterator + i.
        /// On the receiving side it holds only the current fragment, indexed from 0.
        /// </summary>
        public byte[] Elements { get; set; }

        /// <summary>
        /// Sending-side constructor: wraps a whole array for later fragmentation. Arrays longer
        /// than 65535 are rejected because Length, Iterator and IteratorLength are 16-bit and go on
        /// the wire as UInt16.
        /// </summary>
        public Blob(byte[] elements)
        {
            Guard.ArgumentNotNull(elements, "elements");
            if (elements.Length > UInt16.MaxValue)
            {
                throw new ArgumentException(Format.Invariant(
                    "cannot handle array lengths larger than {0} (received: {1})",
                    UInt16.MaxValue, elements.Length));
            }
            // Counters start at zero; SendGetFittingBlobRsp resets and recomputes them anyway
            // before the first fragment.
            this.Iterator = 0;
            this.IteratorLength = 0;
            this.Elements = elements;
            // The cast cannot truncate because longer arrays were rejected above; an empty array
            // gives Length 0, which the sender turns into one empty fragment.
            this.Length = (UInt16) elements.Length;
        }
        /// <summary>
        /// Receiving-side constructor used by HandleMessage. It allocates only iteratorLength
        /// bytes, so Elements.Length can be smaller than Length; for example a fragment with length
        /// 200, iterator 90, iteratorLength 90 gets a 90-byte array.
        /// </summary>
        public Blob(UInt16 length, UInt16 iterator, UInt16 iteratorLength)
        {
            this.Iterator = iterator;
            this.IteratorLength = iteratorLength;
            this.Elements = new byte[iteratorLength];
            this.Length = length;
        }
    }

    /// <summary>
    /// Same fragment layout as Blob but with 8-bit counters, used by GetFittingBlobInfoRsp, so a
    /// Guid holds at most 255 bytes and each header field takes one byte on the wire.
    /// </summary>
    public class Guid
    {
        public byte Length { get; set; }
        public byte Iterator { get; set; }
        public byte IteratorLength { get; set; }
        public byte[] Elements { get; set; }

        /// <summary>
        /// Sending-side constructor; arrays over 255 bytes are rejected since Length must fit in a
        /// byte.
        /// </summary>
        public Guid(byte[] elements)
        {
            Guard.ArgumentNotNull(elements, "elements");
            if (elements.Length > byte.MaxValue)
            {
                throw new ArgumentException(Format.Invariant(
                    "cannot handle array lengths larger than {0} (received: {1})",
                    byte.MaxValue, elements.Length));
            }
            this.Iterator = 0;
            this.IteratorLength = 0;
            this.Elements = elements;
            // Safe narrowing because of the check above; Length 0 later yields one empty fragment.
            this.Length = (byte) elements.Length;
        }
        /// <summary>
        /// Receiving-side constructor: Elements is sized to this fragment only, not to the total
        /// length.
        /// </summary>
        public Guid(byte length, byte iterator, byte iteratorLength)
        {
            this.Iterator = iterator;
            this.IteratorLength = iteratorLength;
            this.Elements = new byte[iteratorLength];
            this.Length = length;
        }
    }

    #region Message classes

    /// <summary>
    /// Request classes that carry only a sequenceId serialize to three bytes: the message id and
    /// the two-byte sequenceId.
    /// </summary>
    public class IsNeckloopPluggedReq
    {
        /// <summary>
        /// Written immediately after the message id as a UInt16 and read back first by every parse
        /// branch.
        /// </summary>
        public UInt16 sequenceId;
    }
    public class IsRcFunctionEnabledReq
    {
        public UInt16 sequenceId;
    }
    public class GetFittingBlobInfoReq
    {
        public UInt16 sequenceId;
    }
    public class GetFittingBlobReq
    {
        public UInt16 sequenceId;
    }
    public class StartPairingModeReq
    {
        public UInt16 sequenceId;
    }
    public class IsInPairingModeReq
    {
        public UInt16 sequenceId;
    }
    public class ConfigGetReq
    {
        public UInt16 sequenceId;
        /// <summary>
        /// Written as a single byte, making ConfigGetReq four bytes long.
        /// </summary>
        public RelayStreamer_2.ConfigElement element;
    }
    /// <summary>
    /// Eight bytes on the wire: id, sequenceId, element byte, then configValue as a four-byte
    /// Int32. The value is a plain int for every element; nothing here checks it against the
    /// element.
    /// </summary>
    public class ConfigSetReq
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.ConfigElement element;
        public int configValue;
    }
    public class ConfigSaveReq
    {
        public UInt16 sequenceId;
    }
    public class KeysLockReq
    {
        public UInt16 sequenceId;
    }
    public class KeysUnlockReq
    {
        public UInt16 sequenceId;
    }
    public class RebootDeviceReq
    {
        public UInt16 sequenceId;
        /// <summary>
        /// Written with WriteBool as one byte, making RebootDeviceReq four bytes.
        /// </summary>
        public bool saveConfig;
    }
    public class ConfigGetStringReq
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.ConfigStringElement element;
    }
    /// <summary>
    /// Variable-size request: configValue follows the element byte with a one-byte count ahead of
    /// it, as reserved by _SendConfigSetStringReq.
    /// </summary>
    public class ConfigSetStringReq
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.ConfigStringElement element;
        public byte[] configValue;
    }
    public class IsConfigChangeableReq
    {
        public UInt16 sequenceId;
    }
    public class IsKeysLockedReq
    {
        public UInt16 sequenceId;
    }
    public class GetBatteryReq
    {
        public UInt16 sequenceId;
    }
    /// <summary>
    /// Response classes hold the sequenceId, the Result status byte, then any reply fields in the
    /// same order as their builder writes them.
    /// </summary>
    public class IsNeckloopPluggedRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public bool plugged;
    }
    public class IsRcFunctionEnabledRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public bool enabled;
    }
    /// <summary>
    /// Response carrying one fragment of a Guid. The explicit IListMessage&lt;byte&gt; members
    /// expose that fragment so list-collecting code can treat it like any other fragmented list.
    /// </summary>
    public class GetFittingBlobInfoRsp : IListMessage<byte>
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public RelayStreamer_2.Guid info;

        /// <summary>
        /// Reports the total Guid size from Length, not the size of this fragment.
        /// </summary>
        UInt32 IListMessage<byte>.TotalLength
        {
            get { return info.Length; }
        }
        /// <summary>
        /// Offset of this fragment's bytes within the whole Guid, taken from Iterator.
        /// </summary>
        UInt32 IListMessage<byte>.FragmentStart
        {
            get { return info.Iterator; }
        }
        /// <summary>
        /// Gets or replaces the byte array inside info; on a parsed message the array holds only
        /// this fragment's bytes.
        /// </summary>
        byte[] IListMessage<byte>.FragmentData
        {
            get { return info.Elements; }
            set { info.Elements = value; }
        }
    }
    /// <summary>
    /// Blob counterpart of GetFittingBlobInfoRsp with 16-bit counters; the IListMessage members map
    /// the same way onto blob.
    /// </summary>
    public class GetFittingBlobRsp : IListMessage<byte>
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public RelayStreamer_2.Blob blob;

        /// <summary>
        /// Total blob size from Length.
        /// </summary>
        UInt32 IListMessage<byte>.TotalLength
        {
            get { return blob.Length; }
        }
        /// <summary>
        /// Offset of this fragment from Iterator.
        /// </summary>
        UInt32 IListMessage<byte>.FragmentStart
        {
            get { return blob.Iterator; }
        }
        /// <summary>
        /// Reads or swaps blob.Elements; after parsing it holds just the fragment.
        /// </summary>
        byte[] IListMessage<byte>.FragmentData
        {
            get { return blob.Elements; }
            set { blob.Elements = value; }
        }
    }
    public class StartPairingModeRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class IsInPairingModeRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public bool pairingActive;
    }
    public class ConfigGetRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public int configValue;
    }
    public class ConfigSetRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class ConfigSaveRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class KeysLockRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class KeysUnlockRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class RebootDeviceRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class ConfigGetStringRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        /// <summary>
        /// Length-prefixed byte array read by the dynamic array reader; its count prefix is one
        /// byte.
        /// </summary>
        public byte[] configValue;
    }
    public class ConfigSetStringRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
    }
    public class IsConfigChangeableRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public bool isChangeable;
    }
    public class IsKeysLockedRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public bool locked;
    }
    /// <summary>
    /// Six bytes on the wire: id, sequenceId, status, batteryLevel byte and batteryState byte.
    /// </summary>
    public class GetBatteryRsp
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.Result status;
        public byte batteryLevel;
        public RelayStreamer_2.BatteryState batteryState;
    }
    /// <summary>
    /// Indication with id 23; unlike responses it carries no status byte.
    /// </summary>
    public class KeysActionInd
    {
        public UInt16 sequenceId;
        public RelayStreamer_2.KeyAction keyAction;
    }
    /// <summary>
    /// Indication with id 39: sequenceId, batteryLevel and batteryState, five bytes in total and no
    /// status.
    /// </summary>
    public class BatteryChangedInd
    {
        public UInt16 sequenceId;
        public byte batteryLevel;
        public RelayStreamer_2.BatteryState batteryState;
    }

    #endregion
    #region Standard message builders

    /// <summary>
    /// Common builder shape: reserve the exact message size with WriteBegin, write the id and
    /// fields in wire order, call FinalizeMessage, and end the write in finally. For this request
    /// the three bytes are the id and the sequenceId.
    /// </summary>
    private static void _SendIsNeckloopPluggedReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // The size passed here equals the bytes written below (1 for the id, 2 for sequenceId); a
        // field added to the message must also be added to this count.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                1);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            // Called inside try so that it runs only after every field was written successfully.
            stream.FinalizeMessage();
        }
        finally
        {
            // Runs even when a write above throws, so the link-layer write started by WriteBegin
            // is always paired with WriteEnd.
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Same three-byte layout as the previous builder; only the message id differs.
    /// </summary>
    private static void _SendIsRcFunctionEnabledReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                3);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Three-byte request; the fragments come back through GetFittingBlobInfoRsp messages with id
    /// 6.
    /// </summary>
    private static void _SendGetFittingBlobInfoReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                5);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Three-byte request; its reply may arrive as several GetFittingBlobRsp fragments with id 8.
    /// </summary>
    private static void _SendGetFittingBlobReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                7);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendStartPairingModeReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                9);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendIsInPairingModeReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                11);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendConfigGetReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigElement element)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, element byte.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                13);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.ConfigElement>(stream, 
                element);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Serializes the element selector and a four-byte value after the header.
    /// </summary>
    private static void _SendConfigSetReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigElement element,
        int configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id 1, sequenceId 2, element 1, Int32 value 4, giving 8.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 4);
        try
        {
            Network.WriteUInt8(stream, 
                15);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.ConfigElement>(stream, 
                element);
            // Written as a full signed 32-bit value even for enum-like settings; HandleMessage
            // reads it back with ReadInt32.
            Network.WriteInt32(stream, configValue);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendConfigSaveReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                17);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendKeysLockReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                19);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendKeysUnlockReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                21);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// The saveConfig flag is the only payload byte after the sequenceId.
    /// </summary>
    private static void _SendRebootDeviceReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        bool saveConfig)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, one bool byte.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                27);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteBool(stream, saveConfig);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendConfigGetStringReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigStringElement element)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                29);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.ConfigStringElement>(stream, 
                element);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Only builder among the requests whose size depends on input: the string value is sent as a
    /// byte array with a one-byte count in front.
    /// </summary>
    private static void _SendConfigSetStringReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigStringElement element,
        byte[] configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id 1, sequenceId 2, element 1, then 1 count byte plus the array. A 10-byte
        // value gives 1 + 2 + 1 + 1 + 10 = 15.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            (uint) (1 + 2 + 1 + (
            1 + configValue.Length)));
        try
        {
            Network.WriteUInt8(stream, 
                31);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.ConfigStringElement>(stream, 
                element);
            // Writer built from two byte writers: one for the count in front and one for each
            // element; the reader in HandleMessage is built from the matching pair.
            BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, configValue);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendIsConfigChangeableReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                33);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendIsKeysLockedReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                35);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendGetBatteryReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);
        try
        {
            Network.WriteUInt8(stream, 
                37);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Response builders add the Result status byte after the sequenceId, then any reply fields;
    /// here one bool makes five bytes.
    /// </summary>
    private static void _SendIsNeckloopPluggedRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool plugged)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, status, plugged flag.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                2);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            BaseTypesSerialization.WriteBool(stream, plugged);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Same five-byte shape as the neckloop response with a different id and flag.
    /// </summary>
    private static void _SendIsRcFunctionEnabledRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool enabled)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                4);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            BaseTypesSerialization.WriteBool(stream, enabled);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Writes exactly one Guid fragment, the slice described by info.Iterator and
    /// info.IteratorLength. Splitting the whole Guid into fragments is done by
    /// SendGetFittingBlobInfoRsp, which calls this once per slice.
    /// </summary>
    private static void _SendGetFittingBlobInfoRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        RelayStreamer_2.Guid info)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id 1, sequenceId 2, status 1, the fragment bytes, then 3 header bytes. A
        // 5-byte fragment gives 1 + 2 + 1 + 5 + 3 = 12.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            (uint) (1 + 2 + 1 + info.IteratorLength + 3));
        try
        {
            Network.WriteUInt8(stream, 
                6);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            // Checked inside try after the id is already written, so the finally block still ends
            // the write.
            Guard.ArgumentNotNull(info.Elements, "info.Elements");
            // Header in this order: total length, fragment offset, fragment count, one byte each;
            // HandleMessage reads them in the same order.
            Network.WriteUInt8(stream, info.Length);
            Network.WriteUInt8(stream, info.Iterator);
            Network.WriteUInt8(stream, info.IteratorLength);
            // Copies from the fragment's offset in the whole array, so Iterator + IteratorLength
            // must not exceed Elements.Length. With Iterator 10 and IteratorLength 5, bytes 10 to
            // 14 are sent.
            for (byte i = 0; i < info.IteratorLength; i++)
            {
                Network.WriteUInt8(stream, info.Elements[info.Iterator + i]);
            }
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Blob version of the single-fragment writer; the header fields are 16-bit, so it needs six
    /// header bytes instead of three.
    /// </summary>
    private static void _SendGetFittingBlobRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        RelayStreamer_2.Blob blob)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, status, fragment bytes, then three UInt16 header fields. A
        // 90-byte fragment gives 1 + 2 + 1 + 90 + 6 = 100.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            (uint) (1 + 2 + 1 + blob.IteratorLength + 2 + 2 + 2));
        try
        {
            Network.WriteUInt8(stream, 
                8);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            Guard.ArgumentNotNull(blob.Elements, "blob.Elements");
            // Total length, offset and count, each as UInt16 in this order; the parser reads them
            // in the same order.
            Network.WriteUInt16(stream, blob.Length);
            Network.WriteUInt16(stream, blob.Iterator);
            Network.WriteUInt16(stream, blob.IteratorLength);
            // ushort counter matches IteratorLength's type; bytes are taken from offset
            // blob.Iterator in the whole array.
            for (ushort i = 0; i < blob.IteratorLength; i++)
            {
                Network.WriteUInt8(stream, blob.Elements[blob.Iterator + i]);
            }
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendStartPairingModeRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Status-only response: id, sequenceId, status.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                10);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendIsInPairingModeRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool pairingActive)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                12);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            BaseTypesSerialization.WriteBool(stream, pairingActive);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Reply value travels as a four-byte Int32 after the status.
    /// </summary>
    private static void _SendConfigGetRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        int configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, status, Int32, giving 8.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 4);
        try
        {
            Network.WriteUInt8(stream, 
                14);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            Network.WriteInt32(stream, configValue);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendConfigSetRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                16);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendConfigSaveRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                18);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendKeysLockRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                20);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendKeysUnlockRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                22);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendRebootDeviceRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                28);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Reply string value travels as a count-prefixed byte array after the status byte.
    /// </summary>
    private static void _SendConfigGetStringRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        byte[] configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, status, count byte plus the array; a 4-byte value gives 9.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            (uint) (1 + 2 + 1 + 
            (1 + configValue.Length)));
        try
        {
            Network.WriteUInt8(stream, 
                30);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            // Same count-prefixed writer as the string request; the parse branch for id 30 uses
            // the matching reader.
            BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, configValue);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendConfigSetStringRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                32);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendIsConfigChangeableRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool isChangeable)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                34);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            BaseTypesSerialization.WriteBool(stream, isChangeable);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    private static void _SendIsKeysLockedRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool locked)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                36);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            BaseTypesSerialization.WriteBool(stream, locked);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Two reply fields follow the status: the raw level byte, then the BatteryState byte.
    /// </summary>
    private static void _SendGetBatteryRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        byte batteryLevel,
        RelayStreamer_2.BatteryState batteryState)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, status, level, state, giving 6.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                38);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.Result>(stream, 
                status);
            Network.WriteUInt8(stream, batteryLevel);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.BatteryState>(stream, 
                batteryState);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Indication builder with id 23: only the key action byte follows the sequenceId.
    /// </summary>
    private static void _SendKeysActionInd(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.KeyAction keyAction)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                23);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.KeyAction>(stream, 
                keyAction);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    /// <summary>
    /// Indication builder with id 39; no status byte, so the level directly follows the sequenceId.
    /// </summary>
    private static void _SendBatteryChangedInd(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        byte batteryLevel,
        RelayStreamer_2.BatteryState batteryState)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        // Size terms: id, sequenceId, level, state, giving 5.
        var stream = ctrl.LinkLayer.WriteBegin(ctrl, 
            1 + 2 + 1 + 1);
        try
        {
            Network.WriteUInt8(stream, 
                39);  // messageId is constant
            Network.WriteUInt16(stream, sequenceId);
            Network.WriteUInt8(stream, batteryLevel);
            BaseTypesSerialization.WriteEnum8<RelayStreamer_2.BatteryState>(stream, 
                batteryState);
            stream.FinalizeMessage();
        }
        finally
        {
            ctrl.LinkLayer.WriteEnd();
        }
    }

    #endregion
    #region Convenience wrappers	
    /// <summary>
    /// Public send entry points. Most check ctrl and forward to the matching private builder
    /// unchanged, which checks ctrl again; only the two fragment-list responses do extra work
    /// before building.
    /// </summary>
    public static void SendIsNeckloopPluggedReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsNeckloopPluggedReq(ctrl,
            sequenceId);
    }

    public static void SendIsRcFunctionEnabledReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsRcFunctionEnabledReq(ctrl,
            sequenceId);
    }

    public static void SendGetFittingBlobInfoReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendGetFittingBlobInfoReq(ctrl,
            sequenceId);
    }

    public static void SendGetFittingBlobReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendGetFittingBlobReq(ctrl,
            sequenceId);
    }

    public static void SendStartPairingModeReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendStartPairingModeReq(ctrl,
            sequenceId);
    }

    public static void SendIsInPairingModeReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsInPairingModeReq(ctrl,
            sequenceId);
    }

    /// <summary>
    /// Forwards the element selector unchanged; the one-byte encoding happens in the builder.
    /// </summary>
    public static void SendConfigGetReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigElement element)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigGetReq(ctrl,
            sequenceId,
            element);
    }

    public static void SendConfigSetReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigElement element,
        int configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigSetReq(ctrl,
            sequenceId,
            element,
            configValue);
    }

    public static void SendConfigSaveReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigSaveReq(ctrl,
            sequenceId);
    }

    public static void SendKeysLockReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendKeysLockReq(ctrl,
            sequenceId);
    }

    public static void SendKeysUnlockReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendKeysUnlockReq(ctrl,
            sequenceId);
    }

    public static void SendRebootDeviceReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        bool saveConfig)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendRebootDeviceReq(ctrl,
            sequenceId,
            saveConfig);
    }

    public static void SendConfigGetStringReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigStringElement element)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigGetStringReq(ctrl,
            sequenceId,
            element);
    }

    /// <summary>
    /// Passes configValue straight through; its length sets the reserved message size in the
    /// builder.
    /// </summary>
    public static void SendConfigSetStringReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.ConfigStringElement element,
        byte[] configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigSetStringReq(ctrl,
            sequenceId,
            element,
            configValue);
    }

    public static void SendIsConfigChangeableReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsConfigChangeableReq(ctrl,
            sequenceId);
    }

    public static void SendIsKeysLockedReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsKeysLockedReq(ctrl,
            sequenceId);
    }

    public static void SendGetBatteryReq(
        ILinkLayerClient ctrl,
        UInt16 sequenceId)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendGetBatteryReq(ctrl,
            sequenceId);
    }

    public static void SendIsNeckloopPluggedRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool plugged)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsNeckloopPluggedRsp(ctrl,
            sequenceId,
            status,
            plugged);
    }

    public static void SendIsRcFunctionEnabledRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool enabled)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsRcFunctionEnabledRsp(ctrl,
            sequenceId,
            status,
            enabled);
    }

    /// <summary>
    /// Sends a whole Guid as one or more id 6 messages, each at most MaxMsgSize bytes. It computes
    /// how many bytes fit in one fragment, then walks info forward slice by slice, setting Iterator
    /// and IteratorLength before each call to the single-fragment builder. The passed object is
    /// changed: afterwards its counters describe the last fragment sent.
    /// </summary>
    public static void SendGetFittingBlobInfoRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        RelayStreamer_2.Guid info)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        // A second name for the same object, not a copy; only Length is read through it, and that
        // field is never changed here.
        var info_sarr = info; 
        // A fragment needs 7 bytes of header (id, sequenceId, status and the three length bytes),
        // so 8 is the smallest size that still carries one Guid byte.
        if (ctrl.MaxMsgSize < 8)
        {
            throw new ArgumentException("Remote buffer too small for sending list message.");
        }
        // Guid bytes that fit in one message. With MaxMsgSize 12 this is (12 - 7) / 1 = 5.
        uint info_num_messages = (ctrl.MaxMsgSize - 7) / 1;
        // Number of fragments filled completely. A 16-byte Guid with capacity 5 gives 3.
        byte info_full_msg_num = (byte) (info_sarr.Length / info_num_messages);
        // Bytes left for a final partial fragment: 16 % 5 = 1.
        byte info_last_msg_elem_num = (byte) (info_sarr.Length % info_num_messages);
        // One extra fragment for a remainder, or for an empty Guid so that the receiver still gets
        // one message. For 16 bytes: 3 + 1 = 4; for 0 bytes: 0 + 1 = 1.
        byte info_count = (byte) (info_full_msg_num + (info_last_msg_elem_num > 0 || info_sarr.Length == 0 ? 1 : 0));
        // When the whole Guid fits in one fragment, the chunk size shrinks to Length, so Length 5
        // sends one fragment of 5 bytes. When Length is 0, one empty fragment is sent.
        byte info_max_num_elem = (byte) (info_num_messages < info_sarr.Length ? info_num_messages : info_sarr.Length);
        // Reset so that the first pass starts at offset 0 whatever values info held before the
        // call.
        info.IteratorLength = 0;
        info.Iterator = 0;
        for (byte i = 0; i < info_count; i++)
        {
            // Each fragment starts where the previous one ended: offsets 0, 5, 10, 15 for the
            // 16-byte example.
            info.Iterator = (byte) (info.Iterator + info.IteratorLength);
            // Full fragments use the chunk size; the last pass, once i reaches the full count,
            // uses the remainder. For 16 bytes: lengths 5, 5, 5, then 1.
            info.IteratorLength = i < info_full_msg_num ? info_max_num_elem : info_last_msg_elem_num;
            // Each pass sends a separate message that has the same sequenceId and status; a
            // failure partway leaves earlier fragments already sent.
            _SendGetFittingBlobInfoRsp(ctrl,
                sequenceId,
                status,
                info);
        }
    }

    /// <summary>
    /// Blob version of the fragmenting sender, with 16-bit counters and ten header bytes per
    /// message; the same object-mutation rules apply.
    /// </summary>
    public static void SendGetFittingBlobRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        RelayStreamer_2.Blob blob)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");
        var blob_sarr = blob; 
        // A fragment's fixed part is 10 bytes (id, sequenceId, status, three UInt16 fields), so 11
        // is the smallest size that carries one blob byte.
        if (ctrl.MaxMsgSize < 11)
        {
            throw new ArgumentException("Remote buffer too small for sending list message.");
        }
        // Blob bytes per message. With MaxMsgSize 100 this is 90.
        uint blob_num_messages = (ctrl.MaxMsgSize - 10) / 1;
        // Full fragments: a 200-byte blob with capacity 90 gives 2.
        ushort blob_full_msg_num = (ushort) (blob_sarr.Length / blob_num_messages);
        // Remainder for the final fragment: 200 % 90 = 20.
        ushort blob_last_msg_elem_num = (ushort) (blob_sarr.Length % blob_num_messages);
        // Total messages: 2 + 1 = 3 for the example; an empty blob still gives 1.
        ushort blob_count = (ushort) (blob_full_msg_num + (blob_last_msg_elem_num > 0 || blob_sarr.Length == 0 ? 1 : 0));
        // A blob shorter than one fragment is sent in a single message of exactly its length. An
        // empty blob is sent as one empty message.
        ushort blob_max_num_elem = (ushort) (blob_num_messages < blob_sarr.Length ? blob_num_messages : blob_sarr.Length);
        // Restart at offset 0 regardless of previous counter values.
        blob.IteratorLength = 0;
        blob.Iterator = 0;
        for (ushort i = 0; i < blob_count; i++)
        {
            // Offsets advance by the last fragment length: 0, 90, 180 in the example.
            blob.Iterator = (ushort) (blob.Iterator + blob.IteratorLength);
            // Lengths 90, 90, then 20; for a blob shorter than one fragment the only pass takes
            // the remainder, which equals the whole length.
            blob.IteratorLength = i < blob_full_msg_num ? blob_max_num_elem : blob_last_msg_elem_num;
            // One message per pass; the counters on blob are left describing the last fragment.
            _SendGetFittingBlobRsp(ctrl,
                sequenceId,
                status,
                blob);
        }
    }

    /// <summary>
    /// Simple forwarders from here on: the matching private builder produces a single fixed-size
    /// message.
    /// </summary>
    public static void SendStartPairingModeRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendStartPairingModeRsp(ctrl,
            sequenceId,
            status);
    }

    public static void SendIsInPairingModeRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool pairingActive)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsInPairingModeRsp(ctrl,
            sequenceId,
            status,
            pairingActive);
    }

    public static void SendConfigGetRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        int configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigGetRsp(ctrl,
            sequenceId,
            status,
            configValue);
    }

    public static void SendConfigSetRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigSetRsp(ctrl,
            sequenceId,
            status);
    }

    public static void SendConfigSaveRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigSaveRsp(ctrl,
            sequenceId,
            status);
    }

    public static void SendKeysLockRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendKeysLockRsp(ctrl,
            sequenceId,
            status);
    }

    public static void SendKeysUnlockRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendKeysUnlockRsp(ctrl,
            sequenceId,
            status);
    }

    public static void SendRebootDeviceRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendRebootDeviceRsp(ctrl,
            sequenceId,
            status);
    }

    /// <summary>
    /// Single message; the string value is not fragmented, and its length goes into the count byte.
    /// </summary>
    public static void SendConfigGetStringRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        byte[] configValue)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigGetStringRsp(ctrl,
            sequenceId,
            status,
            configValue);
    }

    public static void SendConfigSetStringRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendConfigSetStringRsp(ctrl,
            sequenceId,
            status);
    }

    public static void SendIsConfigChangeableRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool isChangeable)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsConfigChangeableRsp(ctrl,
            sequenceId,
            status,
            isChangeable);
    }

    public static void SendIsKeysLockedRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        bool locked)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendIsKeysLockedRsp(ctrl,
            sequenceId,
            status,
            locked);
    }

    public static void SendGetBatteryRsp(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.Result status,
        byte batteryLevel,
        RelayStreamer_2.BatteryState batteryState)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendGetBatteryRsp(ctrl,
            sequenceId,
            status,
            batteryLevel,
            batteryState);
    }

    /// <summary>
    /// Sends the key action indication (id 23) with no status.
    /// </summary>
    public static void SendKeysActionInd(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        RelayStreamer_2.KeyAction keyAction)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendKeysActionInd(ctrl,
            sequenceId,
            keyAction);
    }

    /// <summary>
    /// Sends the battery indication (id 39); level and state are passed through unchanged.
    /// </summary>
    public static void SendBatteryChangedInd(
        ILinkLayerClient ctrl,
        UInt16 sequenceId,
        byte batteryLevel,
        RelayStreamer_2.BatteryState batteryState)
    {
        Guard.ArgumentNotNull(ctrl, "ctrl");

        _SendBatteryChangedInd(ctrl,
            sequenceId,
            batteryLevel,
            batteryState);
    }

    #endregion
    #region Message parsing

    /// <summary>
    /// Parses one incoming message. It reads the id, picks the branch for that id, builds the
    /// message object by reading fields in the same order the builder wrote them, and passes it to
    /// the handler's TryHandle method for that type. Unknown ids and messages the handler declines
    /// are only logged as warnings.
    /// </summary>
    public static void HandleMessage(
        IRelayStreamer_2MessageHandler handler,
        IStreamReader stream,
        ILog log)
    {
        Guard.ArgumentNotNull(handler, "handler");
        Guard.ArgumentNotNull(stream, "stream");
        Guard.ArgumentNotNull(log, "log");

        // The first byte picks the branch; everything read after it depends on this value being
        // correct.
        byte messageId = Network.ReadUInt8(stream);
        bool handled;
        // Requests (odd ids) are tested first, then responses (even ids), then the two
        // indications; the order of tests does not matter since each id is checked exactly.
        if (messageId == 1)
        {
            var msg = new RelayStreamer_2.IsNeckloopPluggedReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleIsNeckloopPluggedReq(msg);
        }
        else if (messageId == 3)
        {
            var msg = new RelayStreamer_2.IsRcFunctionEnabledReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleIsRcFunctionEnabledReq(msg);
        }
        else if (messageId == 5)
        {
            var msg = new RelayStreamer_2.GetFittingBlobInfoReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleGetFittingBlobInfoReq(msg);
        }
        else if (messageId == 7)
        {
            var msg = new RelayStreamer_2.GetFittingBlobReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleGetFittingBlobReq(msg);
        }
        else if (messageId == 9)
        {
            var msg = new RelayStreamer_2.StartPairingModeReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleStartPairingModeReq(msg);
        }
        else if (messageId == 11)
        {
            var msg = new RelayStreamer_2.IsInPairingModeReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleIsInPairingModeReq(msg);
        }
        else if (messageId == 13)
        {
            var msg = new RelayStreamer_2.ConfigGetReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            // Element selector comes back from one byte via ReadEnum8.
            msg.element = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.ConfigElement>(stream);
            handled = handler.TryHandleConfigGetReq(msg);
        }
        else if (messageId == 15)
        {
            var msg = new RelayStreamer_2.ConfigSetReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.element = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.ConfigElement>(stream);
            // Read as Int32, matching the four bytes the ConfigSetReq builder writes.
            msg.configValue = Network.ReadInt32(stream);
            handled = handler.TryHandleConfigSetReq(msg);
        }
        else if (messageId == 17)
        {
            var msg = new RelayStreamer_2.ConfigSaveReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleConfigSaveReq(msg);
        }
        else if (messageId == 19)
        {
            var msg = new RelayStreamer_2.KeysLockReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleKeysLockReq(msg);
        }
        else if (messageId == 21)
        {
            var msg = new RelayStreamer_2.KeysUnlockReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleKeysUnlockReq(msg);
        }
        else if (messageId == 27)
        {
            var msg = new RelayStreamer_2.RebootDeviceReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            // One byte read back as the saveConfig flag.
            msg.saveConfig = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleRebootDeviceReq(msg);
        }
        else if (messageId == 29)
        {
            var msg = new RelayStreamer_2.ConfigGetStringReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.element = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.ConfigStringElement>(stream);
            handled = handler.TryHandleConfigGetStringReq(msg);
        }
        else if (messageId == 31)
        {
            var msg = new RelayStreamer_2.ConfigSetStringReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.element = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.ConfigStringElement>(stream);
            // Reads the count byte, then that many element bytes, mirroring the writer used by the
            // builder for id 31.
            msg.configValue = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
            handled = handler.TryHandleConfigSetStringReq(msg);
        }
        else if (messageId == 33)
        {
            var msg = new RelayStreamer_2.IsConfigChangeableReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleIsConfigChangeableReq(msg);
        }
        else if (messageId == 35)
        {
            var msg = new RelayStreamer_2.IsKeysLockedReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleIsKeysLockedReq(msg);
        }
        else if (messageId == 37)
        {
            var msg = new RelayStreamer_2.GetBatteryReq();
            msg.sequenceId = Network.ReadUInt16(stream);
            handled = handler.TryHandleGetBatteryReq(msg);
        }
        else if (messageId == 2)
        {
            var msg = new RelayStreamer_2.IsNeckloopPluggedRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            // Response branches read the Result status first, then their reply fields.
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            msg.plugged = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleIsNeckloopPluggedRsp(msg);
        }
        else if (messageId == 4)
        {
            var msg = new RelayStreamer_2.IsRcFunctionEnabledRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            msg.enabled = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleIsRcFunctionEnabledRsp(msg);
        }
        else if (messageId == 6)
        {
            var msg = new RelayStreamer_2.GetFittingBlobInfoRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            // Fragment header bytes in wire order: total length, offset, fragment count.
            var length = Network.ReadUInt8(stream);
            var iterator = Network.ReadUInt8(stream);
            var iteratorLength = Network.ReadUInt8(stream);
            // The receiving constructor sizes Elements to iteratorLength, so only this fragment's
            // bytes are stored.
            msg.info = new RelayStreamer_2.Guid(
                    length,
                    iterator,
                    iteratorLength);
            // Fills from index 0; the fragment's place in the whole Guid is kept in info.Iterator,
            // reachable through FragmentStart.
            for (byte i = 0; i < msg.info.IteratorLength; i++)
            {
                msg.info.Elements[i] = Network.ReadUInt8(stream);
            }
            handled = handler.TryHandleGetFittingBlobInfoRsp(msg);
        }
        else if (messageId == 8)
        {
            var msg = new RelayStreamer_2.GetFittingBlobRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            // Three UInt16 header fields, in the order the blob builder wrote them.
            var length = Network.ReadUInt16(stream);
            var iterator = Network.ReadUInt16(stream);
            var iteratorLength = Network.ReadUInt16(stream);
            // Elements gets exactly iteratorLength bytes for this fragment.
            msg.blob = new RelayStreamer_2.Blob(
                    length,
                    iterator,
                    iteratorLength);
            // Stored from index 0; blob.Iterator keeps the fragment's offset in the full blob.
            for (ushort i = 0; i < msg.blob.IteratorLength; i++)
            {
                msg.blob.Elements[i] = Network.ReadUInt8(stream);
            }
            handled = handler.TryHandleGetFittingBlobRsp(msg);
        }
        else if (messageId == 10)
        {
            var msg = new RelayStreamer_2.StartPairingModeRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleStartPairingModeRsp(msg);
        }
        else if (messageId == 12)
        {
            var msg = new RelayStreamer_2.IsInPairingModeRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            msg.pairingActive = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleIsInPairingModeRsp(msg);
        }
        else if (messageId == 14)
        {
            var msg = new RelayStreamer_2.ConfigGetRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            msg.configValue = Network.ReadInt32(stream);
            handled = handler.TryHandleConfigGetRsp(msg);
        }
        else if (messageId == 16)
        {
            var msg = new RelayStreamer_2.ConfigSetRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleConfigSetRsp(msg);
        }
        else if (messageId == 18)
        {
            var msg = new RelayStreamer_2.ConfigSaveRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleConfigSaveRsp(msg);
        }
        else if (messageId == 20)
        {
            var msg = new RelayStreamer_2.KeysLockRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleKeysLockRsp(msg);
        }
        else if (messageId == 22)
        {
            var msg = new RelayStreamer_2.KeysUnlockRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleKeysUnlockRsp(msg);
        }
        else if (messageId == 28)
        {
            var msg = new RelayStreamer_2.RebootDeviceRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleRebootDeviceRsp(msg);
        }
        else if (messageId == 30)
        {
            var msg = new RelayStreamer_2.ConfigGetStringRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            // Count-prefixed byte array, read with the same reader as the string request.
            msg.configValue = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);
            handled = handler.TryHandleConfigGetStringRsp(msg);
        }
        else if (messageId == 32)
        {
            var msg = new RelayStreamer_2.ConfigSetStringRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            handled = handler.TryHandleConfigSetStringRsp(msg);
        }
        else if (messageId == 34)
        {
            var msg = new RelayStreamer_2.IsConfigChangeableRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            msg.isChangeable = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleIsConfigChangeableRsp(msg);
        }
        else if (messageId == 36)
        {
            var msg = new RelayStreamer_2.IsKeysLockedRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            msg.locked = BaseTypesSerialization.ReadBool(stream);
            handled = handler.TryHandleIsKeysLockedRsp(msg);
        }
        else if (messageId == 38)
        {
            var msg = new RelayStreamer_2.GetBatteryRsp();
            msg.sequenceId = Network.ReadUInt16(stream);
            msg.status = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.Result>(stream);
            // Level byte first, then the state byte, matching the builder for id 38.
            msg.batteryLevel = Network.ReadUInt8(stream);
            msg.batteryState = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.BatteryState>(stream);
            handled = handler.TryHandleGetBatteryRsp(msg);
        }
        else if (messageId == 23)
        {
            var msg = new RelayStreamer_2.KeysActionInd();
            msg.sequenceId = Network.ReadUInt16(stream);
            // The indication has no status byte, so the key action follows the sequenceId
            // directly.
            msg.keyAction = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.KeyAction>(stream);
            handled = handler.TryHandleKeysActionInd(msg);
        }
        else if (messageId == 39)
        {
            var msg = new RelayStreamer_2.BatteryChangedInd();
            msg.sequenceId = Network.ReadUInt16(stream);
            // As with the other indication there is no status; level and state follow the
            // sequenceId.
            msg.batteryLevel = Network.ReadUInt8(stream);
            msg.batteryState = BaseTypesSerialization.ReadEnum8<RelayStreamer_2.BatteryState>(stream);
            handled = handler.TryHandleBatteryChangedInd(msg);
        }
        else
        {
            // Unknown id: nothing after the id byte is read, the handler is not called, and the
            // method returns after logging the id.
            var headerDescriptor = new HeaderDescriptorBuilder();
            headerDescriptor.Add("msgId", messageId);
            log.WarnFormat("ignoring RelayStreamer_2 protocol message ({0}) because we don't know how to parse", headerDescriptor.ToString()); 
            return;
        }
        // The handler returned false for a known message type; the parsed message is dropped and
        // only a warning with the id is logged.
        if (!handled)
        {
            var headerDescriptor = new HeaderDescriptorBuilder();
            headerDescriptor.Add("msgId", messageId);
            log.WarnFormat("ignoring RelayStreamer_2 protocol spurious message ({0})", headerDescriptor.ToString()); 
        }
    }
    #endregion
}
}
