using System;
#if WINDOWS_PHONE || WINDOWSPHONE_81 || WINDOWS_APP || WINDOWSPHONE || SILVERLIGHT
#endif

using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
	public static class RelayHiRemoteControl_2
	{
	public enum HiSide : byte
	{
		Both = 0,
		Left = 1,
		Right = 2,
	}

	public enum VolType : byte
	{
		Default = 0,
		Volume = 1,
		Noiser = 2,
	}

	public class VolumeUpReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
		public VolType volumeType;
	}

	private static void _SendVolumeUpReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, VolType volumeType)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);;
		try
		{
			Network.WriteUInt8(stream, (byte)1 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			BaseTypesSerialization.WriteEnum8(stream, volumeType /* volumeType */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendVolumeUpReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, VolType volumeType)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendVolumeUpReq(ctrl, sequenceId, hiSelection, volumeType);
	}

	public class VolumeDownReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
		public VolType volumeType;
	}

	private static void _SendVolumeDownReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, VolType volumeType)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);;
		try
		{
			Network.WriteUInt8(stream, (byte)3 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			BaseTypesSerialization.WriteEnum8(stream, volumeType /* volumeType */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendVolumeDownReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, VolType volumeType)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendVolumeDownReq(ctrl, sequenceId, hiSelection, volumeType);
	}

	public class SetVolumeReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
		public VolType volumeType;
		public SByte volumeStep;
	}

	private static void _SendSetVolumeReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, VolType volumeType, SByte volumeStep)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 6);;
		try
		{
			Network.WriteUInt8(stream, (byte)5 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			BaseTypesSerialization.WriteEnum8(stream, volumeType /* volumeType */);
			Network.WriteInt8(stream, volumeStep /* volumeStep */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetVolumeReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, VolType volumeType, SByte volumeStep)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetVolumeReq(ctrl, sequenceId, hiSelection, volumeType, volumeStep);
	}

	public class MicMuteReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
	}

	private static void _SendMicMuteReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)7 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendMicMuteReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendMicMuteReq(ctrl, sequenceId, hiSelection);
	}

	public class MicUnmuteReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
	}

	private static void _SendMicUnmuteReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)9 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendMicUnmuteReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendMicUnmuteReq(ctrl, sequenceId, hiSelection);
	}

	public enum ZoomPosition : byte
	{
		Auto = 0,
		Left = 1,
		Right = 2,
		Front = 3,
		Back = 4,
		Neutral = 5,
	}

	public class SetZoomReq
	{
		public UInt16 sequenceId;
		public ZoomPosition zoomPosition;
	}

	private static void _SendSetZoomReq(ILinkLayerClient ctrl, UInt16 sequenceId, ZoomPosition zoomPosition)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)11 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, zoomPosition /* zoomPosition */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetZoomReq(ILinkLayerClient ctrl, UInt16 sequenceId, ZoomPosition zoomPosition)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetZoomReq(ctrl, sequenceId, zoomPosition);
	}

	public class SetProgramNextReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
	}

	private static void _SendSetProgramNextReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)13 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetProgramNextReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetProgramNextReq(ctrl, sequenceId, hiSelection);
	}

	public enum EndUserProgramId : byte
	{
		Auto = 0,
		Manual01 = 1,
		Manual02 = 2,
		Manual03 = 3,
		Manual04 = 4,
		Manual05 = 5,
		Manual06 = 6,
		Manual07 = 7,
		Manual08 = 8,
		Manual09 = 9,
		Manual10 = 10,
		Manual11 = 11,
		Manual12 = 12,
		Manual13 = 13,
		Manual14 = 14,
		Manual15 = 15,
		Manual16 = 16,
		Mute = 17,
		Home = 18,
	}

	public class SetProgramReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
		public EndUserProgramId endUserProgramId;
	}

	private static void _SendSetProgramReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, EndUserProgramId endUserProgramId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);;
		try
		{
			Network.WriteUInt8(stream, (byte)15 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			BaseTypesSerialization.WriteEnum8(stream, endUserProgramId /* endUserProgramId */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetProgramReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, EndUserProgramId endUserProgramId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetProgramReq(ctrl, sequenceId, hiSelection, endUserProgramId);
	}

	public class SendBeepReq
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
		public byte tone;
	}

	private static void _SendSendBeepReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, byte tone)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);;
		try
		{
			Network.WriteUInt8(stream, (byte)21 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			Network.WriteUInt8(stream, tone /* tone */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSendBeepReq(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, byte tone)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSendBeepReq(ctrl, sequenceId, hiSelection, tone);
	}

	public class BalanceIndexUpReq
	{
		public UInt16 sequenceId;
	}

	private static void _SendBalanceIndexUpReq(ILinkLayerClient ctrl, UInt16 sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);;
		try
		{
			Network.WriteUInt8(stream, (byte)23 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBalanceIndexUpReq(ILinkLayerClient ctrl, UInt16 sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBalanceIndexUpReq(ctrl, sequenceId);
	}

	public class BalanceIndexDownReq
	{
		public UInt16 sequenceId;
	}

	private static void _SendBalanceIndexDownReq(ILinkLayerClient ctrl, UInt16 sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 3);;
		try
		{
			Network.WriteUInt8(stream, (byte)25 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBalanceIndexDownReq(ILinkLayerClient ctrl, UInt16 sequenceId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBalanceIndexDownReq(ctrl, sequenceId);
	}

	public class SetBalanceIndexReq
	{
		public UInt16 sequenceId;
		public byte index;
	}

	private static void _SendSetBalanceIndexReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte index)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)27 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			Network.WriteUInt8(stream, index /* index */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetBalanceIndexReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte index)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetBalanceIndexReq(ctrl, sequenceId, index);
	}

	public enum Result : byte
	{
		Ok = 0,
		FailedBoth = 1,
		FailedLeft = 2,
		FailedRight = 3,
		RangeErr = 4,
	}

	public class VolumeUpRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendVolumeUpRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)2 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendVolumeUpRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendVolumeUpRsp(ctrl, sequenceId, status);
	}

	public class VolumeDownRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendVolumeDownRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)4 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendVolumeDownRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendVolumeDownRsp(ctrl, sequenceId, status);
	}

	public class SetVolumeRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendSetVolumeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)6 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetVolumeRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetVolumeRsp(ctrl, sequenceId, status);
	}

	public class MicMuteRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendMicMuteRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)8 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendMicMuteRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendMicMuteRsp(ctrl, sequenceId, status);
	}

	public class MicUnmuteRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendMicUnmuteRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)10 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendMicUnmuteRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendMicUnmuteRsp(ctrl, sequenceId, status);
	}

	public class SetZoomRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendSetZoomRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)12 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetZoomRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetZoomRsp(ctrl, sequenceId, status);
	}

	public class SetProgramNextRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendSetProgramNextRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)14 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetProgramNextRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetProgramNextRsp(ctrl, sequenceId, status);
	}

	public class SetProgramRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendSetProgramRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)16 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetProgramRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetProgramRsp(ctrl, sequenceId, status);
	}

	public class SendBeepRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendSendBeepRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)22 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSendBeepRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSendBeepRsp(ctrl, sequenceId, status);
	}

	public class BalanceIndexUpRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendBalanceIndexUpRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)24 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBalanceIndexUpRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBalanceIndexUpRsp(ctrl, sequenceId, status);
	}

	public class BalanceIndexDownRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendBalanceIndexDownRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)26 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendBalanceIndexDownRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendBalanceIndexDownRsp(ctrl, sequenceId, status);
	}

	public class SetBalanceIndexRsp
	{
		public UInt16 sequenceId;
		public Result status;
	}

	private static void _SendSetBalanceIndexRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)28 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, status /* status */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendSetBalanceIndexRsp(ILinkLayerClient ctrl, UInt16 sequenceId, Result status)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendSetBalanceIndexRsp(ctrl, sequenceId, status);
	}

	public class ProgramChangeInd
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
		public EndUserProgramId endUserProgramId;
	}

	private static void _SendProgramChangeInd(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, EndUserProgramId endUserProgramId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);;
		try
		{
			Network.WriteUInt8(stream, (byte)19 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			BaseTypesSerialization.WriteEnum8(stream, endUserProgramId /* endUserProgramId */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendProgramChangeInd(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection, EndUserProgramId endUserProgramId)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendProgramChangeInd(ctrl, sequenceId, hiSelection, endUserProgramId);
	}

	public class ProgramChangeNextInd
	{
		public UInt16 sequenceId;
		public HiSide hiSelection;
	}

	private static void _SendProgramChangeNextInd(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);;
		try
		{
			Network.WriteUInt8(stream, (byte)20 /* msgId */);
			Network.WriteUInt16(stream, sequenceId /* sequenceId */);
			BaseTypesSerialization.WriteEnum8(stream, hiSelection /* hiSelection */);
			stream.FinalizeMessage();
		}
		finally
		{
			ctrl.LinkLayer.WriteEnd();
		}
	}

	public static void SendProgramChangeNextInd(ILinkLayerClient ctrl, UInt16 sequenceId, HiSide hiSelection)
	{
		Guard.ArgumentNotNull(ctrl, "ctrl");
		_SendProgramChangeNextInd(ctrl, sequenceId, hiSelection);
	}

	public static void HandleMessage(IRelayHiRemoteControl_2MessageHandler handler, IStreamReader stream, ILog log)
	{
		Guard.ArgumentNotNull(handler, "handler");
		Guard.ArgumentNotNull(stream, "stream");
		Guard.ArgumentNotNull(log, "log");
		byte msgId = Network.ReadUInt8(stream);
		bool found;
		switch (msgId)
		{
		case 1:
		{
			VolumeUpReq msg = new VolumeUpReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			msg.volumeType = BaseTypesSerialization.ReadEnum8<VolType>(stream);
			found = handler.TryHandleVolumeUpReq(msg);
			break;
		}
		case 3:
		{
			VolumeDownReq msg = new VolumeDownReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			msg.volumeType = BaseTypesSerialization.ReadEnum8<VolType>(stream);
			found = handler.TryHandleVolumeDownReq(msg);
			break;
		}
		case 5:
		{
			SetVolumeReq msg = new SetVolumeReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			msg.volumeType = BaseTypesSerialization.ReadEnum8<VolType>(stream);
			msg.volumeStep = Network.ReadInt8(stream);
			found = handler.TryHandleSetVolumeReq(msg);
			break;
		}
		case 7:
		{
			MicMuteReq msg = new MicMuteReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			found = handler.TryHandleMicMuteReq(msg);
			break;
		}
		case 9:
		{
			MicUnmuteReq msg = new MicUnmuteReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			found = handler.TryHandleMicUnmuteReq(msg);
			break;
		}
		case 11:
		{
			SetZoomReq msg = new SetZoomReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.zoomPosition = BaseTypesSerialization.ReadEnum8<ZoomPosition>(stream);
			found = handler.TryHandleSetZoomReq(msg);
			break;
		}
		case 13:
		{
			SetProgramNextReq msg = new SetProgramNextReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			found = handler.TryHandleSetProgramNextReq(msg);
			break;
		}
		case 15:
		{
			SetProgramReq msg = new SetProgramReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			msg.endUserProgramId = BaseTypesSerialization.ReadEnum8<EndUserProgramId>(stream);
			found = handler.TryHandleSetProgramReq(msg);
			break;
		}
		case 21:
		{
			SendBeepReq msg = new SendBeepReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			msg.tone = Network.ReadUInt8(stream);
			found = handler.TryHandleSendBeepReq(msg);
			break;
		}
		case 23:
		{
			BalanceIndexUpReq msg = new BalanceIndexUpReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			found = handler.TryHandleBalanceIndexUpReq(msg);
			break;
		}
		case 25:
		{
			BalanceIndexDownReq msg = new BalanceIndexDownReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			found = handler.TryHandleBalanceIndexDownReq(msg);
			break;
		}
		case 27:
		{
			SetBalanceIndexReq msg = new SetBalanceIndexReq();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.index = Network.ReadUInt8(stream);
			found = handler.TryHandleSetBalanceIndexReq(msg);
			break;
		}
		case 2:
		{
			VolumeUpRsp msg = new VolumeUpRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleVolumeUpRsp(msg);
			break;
		}
		case 4:
		{
			VolumeDownRsp msg = new VolumeDownRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleVolumeDownRsp(msg);
			break;
		}
		case 6:
		{
			SetVolumeRsp msg = new SetVolumeRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleSetVolumeRsp(msg);
			break;
		}
		case 8:
		{
			MicMuteRsp msg = new MicMuteRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleMicMuteRsp(msg);
			break;
		}
		case 10:
		{
			MicUnmuteRsp msg = new MicUnmuteRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleMicUnmuteRsp(msg);
			break;
		}
		case 12:
		{
			SetZoomRsp msg = new SetZoomRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleSetZoomRsp(msg);
			break;
		}
		case 14:
		{
			SetProgramNextRsp msg = new SetProgramNextRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleSetProgramNextRsp(msg);
			break;
		}
		case 16:
		{
			SetProgramRsp msg = new SetProgramRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleSetProgramRsp(msg);
			break;
		}
		case 22:
		{
			SendBeepRsp msg = new SendBeepRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleSendBeepRsp(msg);
			break;
		}
		case 24:
		{
			BalanceIndexUpRsp msg = new BalanceIndexUpRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleBalanceIndexUpRsp(msg);
			break;
		}
		case 26:
		{
			BalanceIndexDownRsp msg = new BalanceIndexDownRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleBalanceIndexDownRsp(msg);
			break;
		}
		case 28:
		{
			SetBalanceIndexRsp msg = new SetBalanceIndexRsp();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.status = BaseTypesSerialization.ReadEnum8<Result>(stream);
			found = handler.TryHandleSetBalanceIndexRsp(msg);
			break;
		}
		case 19:
		{
			ProgramChangeInd msg = new ProgramChangeInd();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			msg.endUserProgramId = BaseTypesSerialization.ReadEnum8<EndUserProgramId>(stream);
			found = handler.TryHandleProgramChangeInd(msg);
			break;
		}
		case 20:
		{
			ProgramChangeNextInd msg = new ProgramChangeNextInd();
			msg.sequenceId = Network.ReadUInt16(stream);
			msg.hiSelection = BaseTypesSerialization.ReadEnum8<HiSide>(stream);
			found = handler.TryHandleProgramChangeNextInd(msg);
			break;
		}
		default:
		{
			var hd = new HeaderDescriptorBuilder();
			hd.Add("msgId", msgId);
			log.WarnFormat("ignoring RelayHiRemoteControl_2 protocol message ({0}) because we don't know how to parse", hd.ToString());
			return;
		}
		}
		if (!found)
		{
			var hd = new HeaderDescriptorBuilder();
			hd.Add("msgId", msgId);
			log.WarnFormat("ignoring RelayHiRemoteControl_2 protocol spurious message ({0})", hd.ToString());
		}
	}
	}
}
