/*
 * Builds and parses the messages of a small engineering audio protocol carried over a link layer,
 * with request/response pairs for an audio test, an audio loopback test, a volatile TX level, a
 * spoken TTS message and an audio player. On the wire, each message is a one-byte msgId followed
 * by fixed fields in a fixed order: a two-byte sequenceId first, then one byte per enum or byte
 * field. The public Send* methods check the client and pass to the private _Send* writers. Each
 * writer opens a write with WriteBegin, writes the fields, calls FinalizeMessage, and releases the
 * write with WriteEnd in a finally block. HandleMessage reads the msgId, rebuilds the matching
 * message class by reading the same fields in the same order, and hands it to an
 * IEngAudioMessageHandler. Each request id is odd (1, 3, 5, 9, 11), and its response uses the next
 * id (2, 4, 6, 10, 12), so a writer and its case in HandleMessage must be changed together.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Static holder for the message classes, the byte-backed enums, the writers and the
    /// dispatcher. It keeps no state, so every call works only on the client or stream passed in.
    /// </summary>
    public static class EngAudio
    {
		/// <summary>
		/// put into the wss the demanded devices and starts the audio device, using the function defined in the file Audio_Profile_*_*.c respect the case of Audio_Beaming(); This function don't managed the mute case, and the mic selection (last parameters of the function are set to NULL)
		/// </summary>
		public class AudioTestReq
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// begin input source of test
			/// </summary>
			public AudioTestInputSource source;

			/// <summary>
			/// selecting wss in the way they are defined in document AsicApi.doc
			/// </summary>
			public HibanWssId wssId;

			/// <summary>
			/// test mode - idle or master
			/// </summary>
			public TestMode mode;

			/// <summary>
			/// transmit power
			/// </summary>
			public byte txPower;

			/// <summary>
			/// codec type
			/// </summary>
			public Codec codec;

			/// <summary>
			/// channel mode
			/// </summary>
			public ChannelMode channelMode;
		}

		/// <summary>
		/// this command enable a loopback along the audio path, on the sound side independently of WSS activity. On Hiban Side, a2dp source is forced and tv is plugged on sink side (muted)
		/// </summary>
		public class AudioLoopbackTestReq
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// loopback input source
			/// </summary>
			public LoopBackInputSource source;
		}

		/// <summary>
		/// Request with msgId 5: a sequenceId and a single txLevel byte. Handled by
		/// TryHandleSetTxLevelVolatileReq, and answered by SetTxLevelVolatileRsp (msgId 6).
		/// </summary>
		public class SetTxLevelVolatileReq
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// transmit power level
			/// </summary>
			public byte txLevel;
		}

		/// <summary>
		/// play language based speech tone, user has to keep in mind that function blocks until the tone has played through
		/// </summary>
		public class PlayTTSMessageReq
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// CoreSonic TTS message id
			/// </summary>
			public byte ttsMsgId;

			/// <summary>
			/// tts language enum
			/// </summary>
			public TTSLanguage language;

			/// <summary>
			/// output volume
			/// </summary>
			public byte volume;
		}

		/// <summary>
		/// audio player, playing DXD on audio device on sound side if the audio device is on, or on hiban side if the audio device is off
		/// </summary>
		public class AudioPlayerReq
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// audio player message 
			/// </summary>
			public AudioPlayerMsg message;

			/// <summary>
			/// output volume
			/// </summary>
			public byte volume;

			/// <summary>
			/// file select
			/// </summary>
			public AudioPlayerFiles file;
		}

        /// <summary>
        /// Written as one byte in AudioPlayerReq. It has one member, so file selection is a single
        /// value.
        /// </summary>
        public enum AudioPlayerFiles : byte
        {
			ElrotoDemoSound = 0
		}
        
		/// <summary>
		/// Member values are set explicitly and are not in declaration order (Play 0, ChangeVolume
		/// 1, Stop 2). Reordering members is harmless, but changing a number changes the byte sent
		/// on the wire.
		/// </summary>
		public enum AudioPlayerMsg : byte
        {
			/// <summary>
			/// start audio player
			/// </summary>
			Play = 0,

			/// <summary>
			/// stop audio player
			/// </summary>
			Stop = 2,

			/// <summary>
			/// change volume
			/// </summary>
			ChangeVolume = 1
		}

        /// <summary>
        /// Source byte of AudioTestReq. It has one member more than LoopBackInputSource, which
        /// lacks the A2DP stream value 2.
        /// </summary>
        public enum AudioTestInputSource : byte
        {
			BcToneGenerator = 0,
			BcLineInput = 1,
			BcA2DpStream = 2
		}

        /// <summary>
        /// Carried only in AudioTestRsp, after executeResult. The field comment on AudioTestRsp
        /// ties its meaning to a successful executeResult.
        /// </summary>
        public enum AudioTestResult : byte
        {
			Success = 0,
			GeneralError = 1,
			BcError = 2,
			HibanError = 3,
			OtherWss = 4
		}

        /// <summary>
        /// Seven values, 0 to 6, sent as the last byte of AudioTestReq.
        /// </summary>
        public enum ChannelMode : byte
        {
			UnidirMonoCh1A1 = 0,
			UnidirMonoCh1A2 = 1,
			UnidirMonoCh2A1 = 2,
			UnidirMonoCh2A2 = 3,
			BidirCh1A1_Ch2A2 = 4,
			BidirCh1A2_Ch2A1 = 5,
			StereoCh1A1_Ch2A2 = 6
		}
        
		/// <summary>
		/// Numbering starts at 1, so a default-initialized Codec field (0) matches no named member.
		/// </summary>
		public enum Codec : byte
        {
			CodecLow = 1,
			CodecMedium = 2,
			CodecHigh = 3
		}

        /// <summary>
        /// Shared status byte of all five responses. 0 is OK, so a newly created response class
        /// reads as OK until set.
        /// </summary>
        public enum ExecuteResult : byte
        {
			OK = 0,
			UnsupportedRequest = 1,
			ProcessingError = 2,
			ParameterValueOutOfRange = 3
		}
        
		/// <summary>
		/// Every value is a single byte. Apart from None (0) and NoBeaconing (0xFF), the values are
		/// even, running 0x80 to 0x8C and 0xA0 to 0xA8. Any new member must fit in a byte, because
		/// WriteEnum8 and ReadEnum8 carry it.
		/// </summary>
		public enum HibanWssId : byte
        {
			None = 0,
			Notif = 0x80,
			NotifNoAtt = 0x82,
			A2dpTv = 0x84,
			A2dpMic = 0x86,
			A2dpStrm = 0x88,
			Jack = 0x8A,
			PcStrm = 0x8C,
			TCoil = 0xA0,
			FmDm = 0xA2,
			DmI2s = 0xA4,
			Hfp = 0xA6,
			HfpWbs = 0xA8,
			NoBeaconing = 0xFF
		}
        
		/// <summary>
		/// Source byte of AudioLoopbackTestReq (msgId 3), with values 0 and 1.
		/// </summary>
		public enum LoopBackInputSource : byte
        {
			BcToneGenerator = 0,
			BcLineInput = 1
		}
        
		/// <summary>
		/// Mode byte of AudioTestReq, sent between wssId and txPower.
		/// </summary>
		public enum TestMode : byte
        {
			Idle = 0,
			Master = 1
		}

		/// <summary>
		/// Values are set explicitly and have gaps (no 6, 9, 10, 12 or 13). A new language needs
		/// its exact number, not the next free one.
		/// </summary>
		public enum TTSLanguage : byte
        {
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
        /// Writes AudioTestReq (msgId 1). The fields go out in the same order that case 1 of
        /// HandleMessage reads them.
        /// </summary>
        private static void _SendAudioTestReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            AudioTestInputSource source,
			HibanWssId wssId,
			TestMode mode,
			byte txPower,
			Codec codec,
			ChannelMode channelMode)
        {
            // Fails before WriteBegin, so a null client never opens a write that would then need
            // WriteEnd.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The 9 passed here equals the bytes written below: msgId 1 + sequenceId 2 + six
            // single-byte fields = 9. If a field is added or removed, this number must change with
            // it.
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 9);
            // Everything from here to FinalizeMessage runs inside try, so WriteEnd runs even if a
            // write throws.
            try
            {
				// The msgId always goes first, because HandleMessage reads it before anything else
				// to pick a case.
				Network.WriteUInt8(w, 1); // msgId

				// AudioTestReq
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<AudioTestInputSource>(w, source);
				BaseTypesSerialization.WriteEnum8<HibanWssId>(w, wssId);
				BaseTypesSerialization.WriteEnum8<TestMode>(w, mode);
				Network.WriteUInt8(w, txPower);
				BaseTypesSerialization.WriteEnum8<Codec>(w, codec);
				BaseTypesSerialization.WriteEnum8<ChannelMode>(w, channelMode);

                // Completes the message before the finally block ends the write. A message ended
                // without this call is not finalized.
                w.FinalizeMessage();
            }
            finally
            {
                // Pairs with WriteBegin on every path, including exceptions, so the link layer is
                // not left with an open write.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes AudioLoopbackTestReq (msgId 3). Size 4 = msgId 1 + sequenceId 2 + source 1.
        /// </summary>
        private static void _SendAudioLoopbackTestReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            LoopBackInputSource source)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
				Network.WriteUInt8(w, 3); // msgId

				// AudioLoopbackTestReq
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<LoopBackInputSource>(w, source);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes SetTxLevelVolatileReq (msgId 5). Size 4 = msgId 1 + sequenceId 2 + txLevel 1.
        /// </summary>
        private static void _SendSetTxLevelVolatileReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            byte txLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
				Network.WriteUInt8(w, 5); // msgId

				// SetTxLevelVolatileReq
				Network.WriteUInt16(w, sequenceId);
				// The byte is written as given; any range rule for txLevel is left to the
				// receiver.
				Network.WriteUInt8(w, txLevel);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes PlayTTSMessageReq (msgId 9). Size 6 = msgId 1 + sequenceId 2 + ttsMsgId, language
        /// and volume, one byte each.
        /// </summary>
        private static void _SendPlayTTSMessageReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            byte ttsMsgId,
            TTSLanguage language,
            byte volume)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 6);
            try
            {
				Network.WriteUInt8(w, 9); // msgId

				// PlayTTSMessageReq
				Network.WriteUInt16(w, sequenceId);
				Network.WriteUInt8(w, ttsMsgId);
				BaseTypesSerialization.WriteEnum8<TTSLanguage>(w, language);
				Network.WriteUInt8(w, volume);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes AudioPlayerReq (msgId 11). Size 6 = msgId 1 + sequenceId 2 + message, volume and
        /// file, one byte each.
        /// </summary>
        private static void _SendAudioPlayerReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            AudioPlayerMsg message,
            byte volume,
            AudioPlayerFiles file)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 6);
            try
            {
				Network.WriteUInt8(w, 11); // msgId

				// AudioPlayerReq
				Network.WriteUInt16(w, sequenceId);
				// The volume byte that follows is written for every message kind (Play, Stop or
				// ChangeVolume), so the layout stays fixed at 6 bytes.
				BaseTypesSerialization.WriteEnum8<AudioPlayerMsg>(w, message);
				Network.WriteUInt8(w, volume);
				BaseTypesSerialization.WriteEnum8<AudioPlayerFiles>(w, file);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

		/// <summary>
		/// Response with msgId 2. It is the only response with a third field, which makes it 5
		/// bytes instead of 4.
		/// </summary>
		public class AudioTestRsp
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// indicate success or error of command execution
			/// </summary>
			public ExecuteResult executeResult;

			/// <summary>
			/// if executeResult==ExecutionOk then result has one of the values of enumeration
			/// </summary>
			public AudioTestResult result;
		}

		/// <summary>
		/// Response with msgId 4, carrying only the sequenceId and status.
		/// </summary>
		public class AudioLoopbackTestRsp
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// return values
			/// </summary>
			public ExecuteResult executeResult;
		}

		public class SetTxLevelVolatileRsp
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// return value
			/// </summary>
			public ExecuteResult executeResult;
		}

		public class PlayTTSMessageRsp
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// return value
			/// </summary>
			public ExecuteResult executeResult;
		}

		public class AudioPlayerRsp
		{
			/// <summary>
			/// sequence identifier for transaction
			/// </summary>
			public ushort sequenceId;

			/// <summary>
			/// return value
			/// </summary>
			public ExecuteResult executeResult;
		}

        /// <summary>
        /// Writes AudioTestRsp (msgId 2). Size 5 = msgId 1 + sequenceId 2 + executeResult 1 +
        /// result 1.
        /// </summary>
        private static void _SendAudioTestRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult,
            AudioTestResult result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
				Network.WriteUInt8(w, 2); // msgId

				// AudioTestRsp
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<ExecuteResult>(w, executeResult);
				// result is written whatever executeResult holds, so the reader always gets 5
				// bytes.
				BaseTypesSerialization.WriteEnum8<AudioTestResult>(w, result);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes AudioLoopbackTestRsp (msgId 4). Size 4 = msgId 1 + sequenceId 2 + executeResult
        /// 1.
        /// </summary>
        private static void _SendAudioLoopbackTestRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
				Network.WriteUInt8(w, 4); // msgId

				// AudioLoopbackTestRsp
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<ExecuteResult>(w, executeResult);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes SetTxLevelVolatileRsp (msgId 6). Same 4-byte layout as the other status-only
        /// responses.
        /// </summary>
        private static void _SendSetTxLevelVolatileRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
				Network.WriteUInt8(w, 6); // msgId

				// SetTxLevelVolatileRsp
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<ExecuteResult>(w, executeResult);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes PlayTTSMessageRsp (msgId 10), with the 4-byte status-only layout.
        /// </summary>
        private static void _SendPlayTTSMessageRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
				Network.WriteUInt8(w, 10); // msgId

				// PlayTTSMessageRsp
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<ExecuteResult>(w, executeResult);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Writes AudioPlayerRsp (msgId 12), with the 4-byte status-only layout.
        /// </summary>
        private static void _SendAudioPlayerRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter w = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
				Network.WriteUInt8(w, 12); // msgId

				// AudioPlayerRsp
				Network.WriteUInt16(w, sequenceId);
				BaseTypesSerialization.WriteEnum8<ExecuteResult>(w, executeResult);

                w.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Public entry for sending AudioTestReq. It checks ctrl and then delegates, and every
        /// other public Send* method below follows the same pattern.
        /// </summary>
        public static void SendAudioTestReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            AudioTestInputSource source,
			HibanWssId wssId,
			TestMode mode,
			byte txPower,
			Codec codec,
			ChannelMode channelMode)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The sequenceId is passed through unchanged. Matching a response to its request by
            // sequenceId is left to the caller.
            _SendAudioTestReq(ctrl, sequenceId, source, wssId, mode, txPower, codec, channelMode);
        }

        public static void SendAudioLoopbackTestReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            LoopBackInputSource source)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAudioLoopbackTestReq(ctrl, sequenceId, source);
        }

        public static void SendSetTxLevelVolatileReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            byte txLevel)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetTxLevelVolatileReq(ctrl, sequenceId, txLevel);
        }

        public static void SendPlayTTSMessageReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            byte ttsMsgId,
            TTSLanguage language,
            byte volume)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendPlayTTSMessageReq(ctrl, sequenceId, ttsMsgId, language, volume);
        }

        public static void SendAudioPlayerReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            AudioPlayerMsg message,
            byte volume,
            AudioPlayerFiles file)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAudioPlayerReq(ctrl, sequenceId, message, volume, file);
        }

        /// <summary>
        /// Public entry for sending AudioTestRsp. The caller supplies the sequenceId, normally the
        /// one taken from the AudioTestReq being answered.
        /// </summary>
        public static void SendAudioTestRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult,
            AudioTestResult result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAudioTestRsp(ctrl, sequenceId, executeResult, result);
        }

        public static void SendAudioLoopbackTestRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAudioLoopbackTestRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendSetTxLevelVolatileRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSetTxLevelVolatileRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendPlayTTSMessageRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendPlayTTSMessageRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendAudioPlayerRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendAudioPlayerRsp(ctrl, sequenceId, executeResult);
        }

        /// <summary>
        /// Parses one message from the stream and dispatches it to the handler. It expects the
        /// stream to be positioned at the msgId byte. All three arguments are checked before
        /// anything is read, so a null log fails at once rather than later when a warning is
        /// logged.
        /// </summary>
        public static void HandleMessage(
            IEngAudioMessageHandler handler,
            IStreamReader stream,
			ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");

            Guard.ArgumentNotNull(log, "log");

			// Consumes the first byte, so each case reads from the sequenceId onward.
			byte msgId = Network.ReadUInt8(stream); // msgId
			// Assigned in every case that breaks out of the switch. The default case returns
			// instead, so the check after the switch never sees it unassigned.
			bool processed;

			// Each case creates the matching message class, fills its fields in wire order, and
			// calls the handler's TryHandle method. A field read out of order would shift every
			// later field by its width.
			switch (msgId)
			{
				// Reads 8 bytes after the msgId, matching the layout written by _SendAudioTestReq.
				case 1: // AudioTestReq
				{
					var p = new AudioTestReq();
					p.sequenceId = Network.ReadUInt16(stream);
					p.source = BaseTypesSerialization.ReadEnum8<AudioTestInputSource>(stream);
					p.wssId = BaseTypesSerialization.ReadEnum8<HibanWssId>(stream);
					p.mode = BaseTypesSerialization.ReadEnum8<TestMode>(stream);
					p.txPower = Network.ReadUInt8(stream);
					p.codec = BaseTypesSerialization.ReadEnum8<Codec>(stream);
					p.channelMode = BaseTypesSerialization.ReadEnum8<ChannelMode>(stream);
					// The handler returns whether it took the message; false leads to the
					// spurious-message warning below.
					processed = handler.TryHandleAudioTestReq(
						p);
					break;
				}
				case 3: // AudioLoopbackTestReq
				{
					var p = new AudioLoopbackTestReq();
					p.sequenceId = Network.ReadUInt16(stream);
					p.source = BaseTypesSerialization.ReadEnum8<LoopBackInputSource>(stream);
					processed = handler.TryHandleAudioLoopbackTestReq(
						p);
					break;
				}
				case 5: // SetTxLevelVolatileReq
				{
					var p = new SetTxLevelVolatileReq();
					p.sequenceId = Network.ReadUInt16(stream);
					p.txLevel = Network.ReadUInt8(stream);
					processed = handler.TryHandleSetTxLevelVolatileReq(
						p);
					break;
				}
				case 9: // PlayTTSMessageReq
				{
					var p = new PlayTTSMessageReq();
					p.sequenceId = Network.ReadUInt16(stream);
					p.ttsMsgId = Network.ReadUInt8(stream);
					p.language = BaseTypesSerialization.ReadEnum8<TTSLanguage>(stream);
					p.volume = Network.ReadUInt8(stream);
					processed = handler.TryHandlePlayTTSMessageReq(
						p);
					break;
				}
				case 11: // AudioPlayerReq
				{
					var p = new AudioPlayerReq();
					p.sequenceId = Network.ReadUInt16(stream);
					p.message = BaseTypesSerialization.ReadEnum8<AudioPlayerMsg>(stream);
					p.volume = Network.ReadUInt8(stream);
					p.file = BaseTypesSerialization.ReadEnum8<AudioPlayerFiles>(stream);
					processed = handler.TryHandleAudioPlayerReq(
						p);
					break;
				}
				// Response cases follow the request cases. Case order in a switch does not affect
				// which one matches.
				case 2: // AudioTestRsp
				{
					var p = new AudioTestRsp();
					p.sequenceId = Network.ReadUInt16(stream);
					p.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
					p.result = BaseTypesSerialization.ReadEnum8<AudioTestResult>(stream);
					processed = handler.TryHandleAudioTestRsp(
						p);
					break;
				}
				case 4: // AudioLoopbackTestRsp
				{
					var p = new AudioLoopbackTestRsp();
					p.sequenceId = Network.ReadUInt16(stream);
					p.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
					processed = handler.TryHandleAudioLoopbackTestRsp(
						p);
					break;
				}
				case 6: // SetTxLevelVolatileRsp
				{
					var p = new SetTxLevelVolatileRsp();
					p.sequenceId = Network.ReadUInt16(stream);
					p.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
					processed = handler.TryHandleSetTxLevelVolatileRsp(
						p);
					break;
				}
				case 10: // PlayTTSMessageRsp
				{
					var p = new PlayTTSMessageRsp();
					p.sequenceId = Network.ReadUInt16(stream);
					p.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
					processed = handler.TryHandlePlayTTSMessageRsp(
						p);
					break;
				}
				case 12: // AudioPlayerRsp
				{
					var p = new AudioPlayerRsp();
					p.sequenceId = Network.ReadUInt16(stream);
					p.executeResult = BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
					processed = handler.TryHandleAudioPlayerRsp(
						p);
					break;
				}
				// An unknown msgId is logged and the method returns without reading further. The
				// rest of that message is left in the stream.
				default:
					// The same descriptor format is used for both warnings, so they show msgId the
					// same way.
					var hb = new HeaderDescriptorBuilder();
					hb.Add("msgId", msgId);
                    log.WarnFormat("ignoring EngAudio protocol message ({0}) because we don't know how to parse", hb.ToString());
                    return;
			}

			// Reached only for known ids. A false here means the handler declined a message that
			// parsed correctly, and only a warning results; no response is sent.
			if (!processed)
			{
				var hb = new HeaderDescriptorBuilder();
				hb.Add("msgId", msgId);
				log.WarnFormat("ignoring EngAudio protocol spurious message ({0})", hb.ToString());
			}
        }
    }
}
