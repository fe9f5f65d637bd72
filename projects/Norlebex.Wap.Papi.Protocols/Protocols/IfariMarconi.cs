/*
 * Turns the calls and messages of one request/response protocol into bytes on a link-layer client,
 * and turns those bytes back into message objects. Each public Send method checks its client and
 * hands off to a private twin. The twin reserves a fixed number of bytes with WriteBegin, then
 * writes a one-byte message id, a 16-bit sequence id and the message fields in a fixed order. It
 * then finalizes the message and, in a finally block, calls WriteEnd. HandleMessage reads the id
 * byte, reads the fields back in the same order into a new message object, and passes it to the
 * matching TryHandle method of an IIfariMarconiMessageHandler. Any change to a field's order or
 * width has to be made in the writer, in the reader and in the byte count given to WriteBegin.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
/// <summary>
/// The wire ids pair up: each request uses an odd id (1, 3, 5, 7, 11, 13, 15, 17, 19) and its
/// response uses the next even id (2, 4, 6, 8, 12, 14, 16, 18, 20). Ids 9 and 10 are not used, so
/// HandleMessage treats them as unknown.
/// </summary>
public static class IfariMarconi
{
	/// <summary>
	/// Public entry point. It rejects a null client and then delegates, so every Send method in
	/// this class has the same shape: a guarded public wrapper plus a private writer.
	/// </summary>
	public static void SendEnableTestModeReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enabled, bool reset)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendEnableTestModeReq(ctrl, sequenceId, enabled, reset);
	}
	/// <summary>
	/// Private writer for message id 1. The body shows the sequence every writer here follows:
	/// WriteBegin, the id byte, the sequence id, the fields, FinalizeMessage, and WriteEnd in
	/// finally.
	/// </summary>
	private static void _SendEnableTestModeReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enabled, bool reset)
	{
		// The check is repeated so that the private writer keeps its non-null precondition even
		// when another member of this class calls it directly.
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// The byte count is the sum of the field widths, counting each bool and each 8-bit enum as
		// one byte. Here that is 1 id + 2 sequence + 1 enabled + 1 reset = 5. Adding a field
		// without raising this number leaves the reservation too small.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
		try
		{
			// This first byte is what HandleMessage reads to choose a branch, so it must stay
			// unique among the message ids of this protocol.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 1);
			// Every message, request or response, carries the sequence id right after the id byte.
			// Nothing in this class relates a response's sequence id to a request's, so that
			// pairing is left to whatever code handles these messages.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteBool(iLinkLayer, enabled);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteBool(iLinkLayer, reset);
			// Called only after the last field is written, so the finished message contains every
			// field that WriteBegin counted.
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			// Because this sits in finally, each WriteBegin is matched by a WriteEnd even when a
			// write or FinalizeMessage throws. In that case FinalizeMessage has not completed for
			// this message.
			ctrl.LinkLayer.WriteEnd();
		}
	}

	/// <summary>
	/// Requests id 3. The enable flag and the power settings travel together in one message.
	/// </summary>
	public static void SendContinuousWaveTxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enable, byte txPower, WirelessInterface antenna, bool halfPower)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendContinuousWaveTxReq(ctrl, sequenceId, enable, txPower, antenna, halfPower);
	}
	private static void _SendContinuousWaveTxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, bool enable, byte txPower, WirelessInterface antenna, bool halfPower)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 enable + 1 txPower + 1 antenna + 1 halfPower = 7 bytes.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 7);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 3);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteBool(iLinkLayer, enable);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, txPower);
			// The WirelessInterface value is written as its single underlying byte. Since its
			// members are distinct bits, an OR of members such as Neckloop | Diversity = 1 | 4 = 5
			// still fits in that byte.
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, antenna);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteBool(iLinkLayer, halfPower);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	/// <summary>
	/// Requests id 5. The two uint parameters are sent unchanged as 32-bit fields, so their whole
	/// range of 0 to 4294967295 passes through without scaling.
	/// </summary>
	public static void SendBerTxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, byte txPower, WirelessInterface antenna, bool halfPower, uint DelayMs, uint DurationMs)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBerTxReq(ctrl, sequenceId, txPower, antenna, halfPower, DelayMs, DurationMs);
	}
	private static void _SendBerTxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, byte txPower, WirelessInterface antenna, bool halfPower, uint DelayMs, uint DurationMs)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 txPower + 1 antenna + 1 halfPower + 4 DelayMs + 4 DurationMs = 14
		// bytes.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 14);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 5);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, txPower);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, antenna);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteBool(iLinkLayer, halfPower);
			// DelayMs comes before DurationMs here and in the reader. Swapping either side alone
			// would exchange the two values on receipt.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, DelayMs);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, DurationMs);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBerRxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, uint DelayMs, uint DurationMs)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBerRxReq(ctrl, sequenceId, DelayMs, DurationMs);
	}
	private static void _SendBerRxReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, uint DelayMs, uint DurationMs)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 4 DelayMs + 4 DurationMs = 11 bytes. This message has no power or
		// antenna fields, unlike the id 5 request.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 11);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 7);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, DelayMs);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, DurationMs);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	/// <summary>
	/// Requests id 11. It carries a command id, a signed value, an option byte, a side, a
	/// destination address and an antenna selection.
	/// </summary>
	public static void SendSendRcCommandReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, RcCmdId cmdId, sbyte value, byte option, RcHiSide hiSide, DestLinkLayerAddr destLinkLayerAddr, Antenna antenna)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSendRcCommandReq(ctrl, sequenceId, cmdId, value, option, hiSide, destLinkLayerAddr, antenna);
	}
	private static void _SendSendRcCommandReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, RcCmdId cmdId, sbyte value, byte option, RcHiSide hiSide, DestLinkLayerAddr destLinkLayerAddr, Antenna antenna)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + six one-byte fields (cmdId, value, option, hiSide,
		// destLinkLayerAddr, antenna) = 9 bytes.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 9);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 11);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, cmdId);
			// value is written as a signed byte, so it is limited to -128 through 127. It is the
			// only signed field in the protocol.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteInt8(iLinkLayer, value);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, option);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, hiSide);
			// The destination is one byte taken from DestLinkLayerAddr, whose defined values run
			// from 0 to 15.
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, destLinkLayerAddr);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, antenna);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	/// <summary>
	/// Requests id 13. The message has no payload beyond the common header.
	/// </summary>
	public static void SendSendHpPingReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSendHpPingReq(ctrl, sequenceId);
	}
	private static void _SendSendHpPingReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// A header-only message is 1 id + 2 sequence = 3 bytes. The id 15 and id 17 requests below
		// have the same size.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 13);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendAutomaticTrimmingReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendAutomaticTrimmingReq(ctrl, sequenceId);
	}
	/// <summary>
	/// Same header-only layout as the id 13 request, but with id 15. Only the id byte tells the
	/// receiver which request this is.
	/// </summary>
	private static void _SendAutomaticTrimmingReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 15);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendGetTrimmingDataReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendGetTrimmingDataReq(ctrl, sequenceId);
	}
	private static void _SendGetTrimmingDataReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 3 bytes again. The id 17 request asks for the data that comes back in the 92-byte id 18
		// response.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 3);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 17);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetConfigTxPowerReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, byte txPower)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetConfigTxPowerReq(ctrl, sequenceId, txPower);
	}
	private static void _SendSetConfigTxPowerReq(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, byte txPower)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 txPower = 4 bytes. txPower is an unsigned byte, 0 to 255, with no
		// range check in this method.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 19);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, txPower);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}
	/// <summary>
	/// From here on, each response writer puts an ExecuteResult byte straight after the sequence
	/// id. Any further fields follow that byte.
	/// </summary>
	public static void SendEnableTestModeRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendEnableTestModeRsp(ctrl, sequenceId, executeResult);
	}
	private static void _SendEnableTestModeRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 executeResult = 4 bytes. This is the smallest response and is
		// shared by ids 2, 4, 6, 12 and 20.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 2);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			// ExecuteResult is an 8-bit enum, so one byte carries values 0 to 3 as defined. This
			// method writes any other cast value as well, without checking it.
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendContinuousWaveTxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendContinuousWaveTxRsp(ctrl, sequenceId, executeResult);
	}
	private static void _SendContinuousWaveTxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
		try
		{
			// Id 4 answers the id 3 request. Its 4-byte layout matches the id 2 response.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 4);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBerTxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBerTxRsp(ctrl, sequenceId, executeResult);
	}
	private static void _SendBerTxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
		try
		{
			// Id 6 answers the id 5 request and carries only the execute result.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 6);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBerRxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, uint measurementValid, uint framesWithValidHeader, uint framesWithInvalidHeader, uint framesLost, uint bitErrors, uint bitsPerFrame, uint viterbiErrors, uint packetErrorRatePpm, uint bitErrorRatePpm, uint viterbiErrorRatePpm)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBerRxRsp(ctrl, sequenceId, executeResult, measurementValid, framesWithValidHeader, framesWithInvalidHeader, framesLost, bitErrors, bitsPerFrame, viterbiErrors, packetErrorRatePpm, bitErrorRatePpm, viterbiErrorRatePpm);
	}
	private static void _SendBerRxRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, uint measurementValid, uint framesWithValidHeader, uint framesWithInvalidHeader, uint framesLost, uint bitErrors, uint bitsPerFrame, uint viterbiErrors, uint packetErrorRatePpm, uint bitErrorRatePpm, uint viterbiErrorRatePpm)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 executeResult + 10 × 4 bytes for the counters and rates = 44
		// bytes.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 44);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 8);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			// measurementValid is sent as a full 32-bit field like the counters after it, not as a
			// one-byte bool.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, measurementValid);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, framesWithValidHeader);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, framesWithInvalidHeader);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, framesLost);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, bitErrors);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, bitsPerFrame);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, viterbiErrors);
			// The three rate fields are sent as plain uint values, exactly as the caller supplies
			// them. This method derives nothing from the counters before them.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, packetErrorRatePpm);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, bitErrorRatePpm);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, viterbiErrorRatePpm);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSendRcCommandRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSendRcCommandRsp(ctrl, sequenceId, executeResult);
	}
	private static void _SendSendRcCommandRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
		try
		{
			// Id 12 answers the id 11 command request with the 4-byte result-only layout.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 12);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSendHpPingRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool responseReceived)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSendHpPingRsp(ctrl, sequenceId, executeResult, responseReceived);
	}
	private static void _SendSendHpPingRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, bool responseReceived)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 executeResult + 1 responseReceived = 5 bytes.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 14);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteBool(iLinkLayer, responseReceived);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendAutomaticTrimmingRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, TrimmingResult responseReceived)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendAutomaticTrimmingRsp(ctrl, sequenceId, executeResult, responseReceived);
	}
	private static void _SendAutomaticTrimmingRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, TrimmingResult responseReceived)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 executeResult + 1 trimming result = 5 bytes.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 5);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 16);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			// The parameter named responseReceived holds a TrimmingResult and is written as that
			// enum's one byte, not as a bool.
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, responseReceived);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendGetTrimmingDataRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, uint hppVersion, uint hppUid1, uint hppUid2, uint hppTrim1, uint hppTrim2, uint hppTrim3, uint hppTrim4, uint hppTrim5, uint hppTrim6, uint hppTrim7, uint hppTrim8, uint hppTrim9, uint hppTrim10, uint hppTrim11, uint hppTrim12, uint hppTrim13, uint hppTrim14, uint sppVersion, uint sppTrim8, uint sppTrim10, uint sppTrim11, uint sppTrim12)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendGetTrimmingDataRsp(ctrl, sequenceId, executeResult, hppVersion, hppUid1, hppUid2, hppTrim1, hppTrim2, hppTrim3, hppTrim4, hppTrim5, hppTrim6, hppTrim7, hppTrim8, hppTrim9, hppTrim10, hppTrim11, hppTrim12, hppTrim13, hppTrim14, sppVersion, sppTrim8, sppTrim10, sppTrim11, sppTrim12);
	}
	private static void _SendGetTrimmingDataRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult, uint hppVersion, uint hppUid1, uint hppUid2, uint hppTrim1, uint hppTrim2, uint hppTrim3, uint hppTrim4, uint hppTrim5, uint hppTrim6, uint hppTrim7, uint hppTrim8, uint hppTrim9, uint hppTrim10, uint hppTrim11, uint hppTrim12, uint hppTrim13, uint hppTrim14, uint sppVersion, uint sppTrim8, uint sppTrim10, uint sppTrim11, uint sppTrim12)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		// 1 id + 2 sequence + 1 executeResult + 22 uint fields × 4 = 92 bytes. The 22 fields are 3
		// leading values, 14 hppTrim values and 5 spp values.
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 92);
		try
		{
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 18);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppVersion);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppUid1);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppUid2);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim1);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim2);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim3);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim4);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim5);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim6);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim7);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim8);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim9);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim10);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim11);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim12);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim13);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, hppTrim14);
			// After sppVersion only four spp trim values follow, in the order 8, 10, 11, 12. The
			// reader expects exactly this order and count.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, sppVersion);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, sppTrim8);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, sppTrim10);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, sppTrim11);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt32(iLinkLayer, sppTrim12);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetConfigTxPowerRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetConfigTxPowerRsp(ctrl, sequenceId, executeResult);
	}
	private static void _SendSetConfigTxPowerRsp(Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl, ushort sequenceId, ExecuteResult executeResult)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		var iLinkLayer = ctrl.LinkLayer.WriteBegin(ctrl, 4);
		try
		{
			// Id 20 answers the id 19 request and ends the range of ids this class writes.
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt8(iLinkLayer, 20);
			Norlebex.Wap.Papi.LinkLayer.Network.WriteUInt16(iLinkLayer, sequenceId);
			Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.WriteEnum8(iLinkLayer, executeResult);
			iLinkLayer.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}
	/// <summary>
	/// Sent as the last byte of the id 11 request. Only values 0 to 2 are named here.
	/// </summary>
	public enum Antenna : byte
	{
		NeckloopOnly = 0,
		CoilOrNeckloop = 1,
		AsyncNeckloop = 2,
	}
	/// <summary>
	/// One-byte destination selector for the id 11 request. Values 0 to 15 are all named, including
	/// five reserved slots.
	/// </summary>
	public enum DestLinkLayerAddr : byte
	{
		LeftHi = 0,
		RightHi = 1,
		Accessory1 = 2,
		Accessory2 = 3,
		Accessory3 = 4,
		Accessory4 = 5,
		Accessory5 = 6,
		Accessory6 = 7,
		AllHiCi = 8,
		AllAccessories = 9,
		Reserved1 = 10,
		Reserved2 = 11,
		Reserved3 = 12,
		Reserved4 = 13,
		Reserved5 = 14,
		Broadcast = 15,
	}
	/// <summary>
	/// First field after the sequence id in every response message.
	/// </summary>
	public enum ExecuteResult : byte
	{
		OK = 0,
		UnsupportedRequest = 1,
		ProcessingError = 2,
		ParameterValueOutOfRange = 3,
	}
	/// <summary>
	/// Command codes for the id 11 request. Values 2 and 3 have no name, so the defined set is not
	/// contiguous.
	/// </summary>
	public enum RcCmdId : byte
	{
		VolUp = 0,
		VolDown = 1,
		Mute = 4,
		Auto = 5,
		ZoomControl = 6,
		GoHome = 7,
		JumpTo = 8,
		SetDirection = 9,
		ToggleFwd = 10,
		ToggleBack = 11,
		MicAttOff = 12,
		MicAttFitted = 13,
		ManPrg = 14,
		AbsVol = 15,
		Ring = 16,
		BalanceIndexDown = 17,
		BalanceIndexUp = 18,
		AbsBalanceIndex = 19,
	}
	/// <summary>
	/// Side selector written as one byte in the id 11 request.
	/// </summary>
	public enum RcHiSide : byte
	{
		Both = 0,
		Left = 1,
		Right = 2,
	}
	/// <summary>
	/// Carried by the id 16 response next to its ExecuteResult. The names are kept as they are
	/// because they are part of the type's public surface.
	/// </summary>
	public enum TrimmingResult : byte
	{
		Ok = 0,
		NotAvailable = 1,
		NoHppAvailable = 2,
		SysFroTrimmingFailure = 3,
		BbFroTrimmingFailure = 4,
		RfFroTrimmingFailure = 5,
		AgcTrimmingFailure = 6,
		GloabalFailure = 7,
	}
	/// <summary>
	/// Each member is a separate bit (1, 2, 4, 8), but the enum has no Flags attribute, so ToString
	/// does not name combinations.
	/// </summary>
	public enum WirelessInterface : byte
	{
		None = 0,
		Neckloop = 1 << 0,
		Booster_I = 1 << 1,
		Diversity = 1 << 2,
		Booster_Q = 1 << 3,
	}

	/// <summary>
	/// Decodes one message from a stream whose next byte is the message id. If the id is known, it
	/// dispatches to exactly one TryHandle method of the handler. It does not check the byte count
	/// that WriteBegin reserved on the sending side.
	/// </summary>
	public static void HandleMessage(IIfariMarconiMessageHandler handler, Norlebex.Wap.Papi.LinkLayer.IStreamReader stream, Norlebex.Wap.Papi.Lib.ILog log)
	{
		Guard.ArgumentNotNull(handler, "handler");
		Guard.ArgumentNotNull(stream, "stream");
		Guard.ArgumentNotNull(log, "log");
		// The id byte is read first. Every branch below assumes the stream is positioned at the
		// sequence id that follows it.
		byte msgId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt8(stream);
		bool msgHandled;
		// The branches test distinct ids, so their order does not affect which one runs. Requests
		// are tested first, then responses.
		if (msgId == 1)
		{
			// A new message object is built for each call, so the handler receives an instance
			// that no earlier call has filled.
			var msg = new EnableTestModeReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.enabled = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadBool(stream);
			msg.reset = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadBool(stream);
			msgHandled = handler.TryHandleEnableTestModeReq(msg);
		}
		else if (msgId == 3)
		{
			var msg = new ContinuousWaveTxReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.enable = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadBool(stream);
			msg.txPower = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt8(stream);
			// ReadEnum8 reads one byte as the given enum type. It mirrors WriteEnum8 in the
			// matching writer.
			msg.antenna = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<WirelessInterface>(stream);
			msg.halfPower = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadBool(stream);
			msgHandled = handler.TryHandleContinuousWaveTxReq(msg);
		}
		else if (msgId == 5)
		{
			var msg = new BerTxReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.txPower = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt8(stream);
			msg.antenna = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<WirelessInterface>(stream);
			msg.halfPower = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadBool(stream);
			msg.DelayMs = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.DurationMs = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msgHandled = handler.TryHandleBerTxReq(msg);
		}
		else if (msgId == 7)
		{
			var msg = new BerRxReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.DelayMs = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.DurationMs = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msgHandled = handler.TryHandleBerRxReq(msg);
		}
		else if (msgId == 11)
		{
			var msg = new SendRcCommandReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.cmdId = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<RcCmdId>(stream);
			// The signed read pairs with WriteInt8 in the id 11 writer. A byte of 0xFF, for
			// example, comes back as -1, not 255.
			msg.value = Norlebex.Wap.Papi.LinkLayer.Network.ReadInt8(stream);
			msg.option = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt8(stream);
			msg.hiSide = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<RcHiSide>(stream);
			msg.destLinkLayerAddr = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<DestLinkLayerAddr>(stream);
			msg.antenna = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<Antenna>(stream);
			msgHandled = handler.TryHandleSendRcCommandReq(msg);
		}
		else if (msgId == 13)
		{
			var msg = new SendHpPingReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msgHandled = handler.TryHandleSendHpPingReq(msg);
		}
		else if (msgId == 15)
		{
			var msg = new AutomaticTrimmingReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msgHandled = handler.TryHandleAutomaticTrimmingReq(msg);
		}
		else if (msgId == 17)
		{
			var msg = new GetTrimmingDataReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msgHandled = handler.TryHandleGetTrimmingDataReq(msg);
		}
		else if (msgId == 19)
		{
			var msg = new SetConfigTxPowerReq();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.txPower = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt8(stream);
			msgHandled = handler.TryHandleSetConfigTxPowerReq(msg);
		}
		else if (msgId == 2)
		{
			var msg = new EnableTestModeRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msgHandled = handler.TryHandleEnableTestModeRsp(msg);
		}
		else if (msgId == 4)
		{
			var msg = new ContinuousWaveTxRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msgHandled = handler.TryHandleContinuousWaveTxRsp(msg);
		}
		else if (msgId == 6)
		{
			var msg = new BerTxRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msgHandled = handler.TryHandleBerTxRsp(msg);
		}
		else if (msgId == 8)
		{
			// The fields are read in the same order in which the id 8 writer sends them. A sender
			// and receiver built from different layouts would decode the wrong counters without
			// any error.
			var msg = new BerRxRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msg.measurementValid = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.framesWithValidHeader = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.framesWithInvalidHeader = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.framesLost = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.bitErrors = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.bitsPerFrame = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.viterbiErrors = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.packetErrorRatePpm = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.bitErrorRatePpm = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.viterbiErrorRatePpm = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msgHandled = handler.TryHandleBerRxRsp(msg);
		}
		else if (msgId == 12)
		{
			var msg = new SendRcCommandRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msgHandled = handler.TryHandleSendRcCommandRsp(msg);
		}
		else if (msgId == 14)
		{
			var msg = new SendHpPingRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msg.responseReceived = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadBool(stream);
			msgHandled = handler.TryHandleSendHpPingRsp(msg);
		}
		else if (msgId == 16)
		{
			var msg = new AutomaticTrimmingRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msg.responseReceived = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<TrimmingResult>(stream);
			msgHandled = handler.TryHandleAutomaticTrimmingRsp(msg);
		}
		else if (msgId == 18)
		{
			// The 23 fields read here after the id and sequence id must match the 92-byte id 18
			// layout exactly, including the spp trim order 8, 10, 11, 12.
			var msg = new GetTrimmingDataRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msg.hppVersion = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppUid1 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppUid2 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim1 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim2 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim3 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim4 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim5 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim6 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim7 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim8 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim9 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim10 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim11 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim12 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim13 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.hppTrim14 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.sppVersion = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.sppTrim8 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.sppTrim10 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.sppTrim11 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msg.sppTrim12 = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt32(stream);
			msgHandled = handler.TryHandleGetTrimmingDataRsp(msg);
		}
		else if (msgId == 20)
		{
			var msg = new SetConfigTxPowerRsp();
			msg.sequenceId = Norlebex.Wap.Papi.LinkLayer.Network.ReadUInt16(stream);
			msg.executeResult = Norlebex.Wap.Papi.Protocols.Common.BaseTypesSerialization.ReadEnum8<ExecuteResult>(stream);
			msgHandled = handler.TryHandleSetConfigTxPowerRsp(msg);
		}
		else
		{
			// An unknown id, such as 9 or 10, is logged as a warning and the method returns at
			// once. The handler is not called and none of the bytes after the id are read.
			var sb = new HeaderDescriptorBuilder();
			sb.Add("msgId", msgId);
			log.WarnFormat("ignoring IfariMarconi protocol message ({0}) because we don't know how to parse", sb.ToString());
			return;
		}
		// A false return from the handler means it declined the message. That case is only logged,
		// with the same id-based description as the unknown-id case.
		if(false == msgHandled)
		{
			var sb = new HeaderDescriptorBuilder();
			sb.Add("msgId", msgId);
			log.WarnFormat("ignoring IfariMarconi protocol spurious message ({0})", sb.ToString());
		}
	}

	/// <summary>
	/// Holds the fields of a received id 1 request. HandleMessage sets every field from the stream
	/// before passing the object on.
	/// </summary>
	public class EnableTestModeReq
	{
		public ushort sequenceId;
		public bool enabled;
		public bool reset;
	}
	
	/// <summary>
	/// Mirrors the seven-byte id 3 layout. Its antenna field uses WirelessInterface, not the
	/// Antenna enum.
	/// </summary>
	public class ContinuousWaveTxReq
	{
		public ushort sequenceId;
		public bool enable;
		public byte txPower;
		public WirelessInterface antenna;
		public bool halfPower;
	}
	
	public class BerTxReq
	{
		public ushort sequenceId;
		public byte txPower;
		public WirelessInterface antenna;
		public bool halfPower;
		public uint DelayMs;
		public uint DurationMs;
	}
	
	public class BerRxReq
	{
		public ushort sequenceId;
		public uint DelayMs;
		public uint DurationMs;
	}
	
	/// <summary>
	/// Receives the seven fields of the id 11 request. value is signed, and the four enum fields
	/// each come from one byte.
	/// </summary>
	public class SendRcCommandReq
	{
		public ushort sequenceId;
		public RcCmdId cmdId;
		public sbyte value;
		public byte option;
		public RcHiSide hiSide;
		public DestLinkLayerAddr destLinkLayerAddr;
		public Antenna antenna;
	}
	
	public class SendHpPingReq
	{
		public ushort sequenceId;
	}
	
	public class AutomaticTrimmingReq
	{
		public ushort sequenceId;
	}
	
	public class GetTrimmingDataReq
	{
		public ushort sequenceId;
	}
	
	public class SetConfigTxPowerReq
	{
		public ushort sequenceId;
		public byte txPower;
	}
	
	/// <summary>
	/// Response classes keep the sequence id and the execute result in the same leading order as
	/// their writers.
	/// </summary>
	public class EnableTestModeRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
	}
	
	public class ContinuousWaveTxRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
	}
	
	public class BerTxRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
	}
	
	/// <summary>
	/// Ten uint counters and rates follow the execute result. Their declaration order matches the
	/// wire order, but nothing enforces that.
	/// </summary>
	public class BerRxRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
		public uint measurementValid;
		public uint framesWithValidHeader;
		public uint framesWithInvalidHeader;
		public uint framesLost;
		public uint bitErrors;
		public uint bitsPerFrame;
		public uint viterbiErrors;
		public uint packetErrorRatePpm;
		public uint bitErrorRatePpm;
		public uint viterbiErrorRatePpm;
	}
	
	public class SendRcCommandRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
	}
	
	public class SendHpPingRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
		public bool responseReceived;
	}
	
	/// <summary>
	/// responseReceived here is a TrimmingResult, unlike the bool field of the same name in
	/// SendHpPingRsp.
	/// </summary>
	public class AutomaticTrimmingRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
		public TrimmingResult responseReceived;
	}
	
	/// <summary>
	/// Mirrors the 92-byte id 18 response. The spp trim fields exist only for indices 8, 10, 11 and
	/// 12.
	/// </summary>
	public class GetTrimmingDataRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
		public uint hppVersion;
		public uint hppUid1;
		public uint hppUid2;
		public uint hppTrim1;
		public uint hppTrim2;
		public uint hppTrim3;
		public uint hppTrim4;
		public uint hppTrim5;
		public uint hppTrim6;
		public uint hppTrim7;
		public uint hppTrim8;
		public uint hppTrim9;
		public uint hppTrim10;
		public uint hppTrim11;
		public uint hppTrim12;
		public uint hppTrim13;
		public uint hppTrim14;
		public uint sppVersion;
		public uint sppTrim8;
		public uint sppTrim10;
		public uint sppTrim11;
		public uint sppTrim12;
	}
	
	public class SetConfigTxPowerRsp
	{
		public ushort sequenceId;
		public ExecuteResult executeResult;
	}
}
}
