// generated file. DO NOT EDIT!

using System;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

#pragma warning disable 1591

namespace Norlebex.Wap.Papi.Protocols {
	public static class EngWipro {
		
		public class PseudoRandomNoiseTxReq {
			public UInt16 sequenceId;
		}
		
		public class HciRequestReq {
			public UInt16 sequenceId;
			public byte[] data;
		}
		
		public class HciInfoRequestReq {
			public UInt16 sequenceId;
			public byte[] data;
		}
		
		public class HciVersionRequestReq {
			public UInt16 sequenceId;
		}
		
		public class PseudoRandomNoiseTxRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
		}
		
		public class HciRequestRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
		}
		
		public class HciInfoRequestRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
			public byte[] data;
		}
		
		public class HciVersionRequestRsp {
			public UInt16 sequenceId;
			public ExecuteResult executeResult;
			public byte interfaceProtocol;
			public byte dswSw;
			public byte radioProtocol;
		}
		
		public enum ExecuteResult : byte {
			OK = 0,
			UnsupportedRequest = 1,
			ProcessingError = 2,
			ParameterValueOutOfRange = 3,
		}
		
		private static void _SendPseudoRandomNoiseTxReq(ILinkLayerClient ctrl, UInt16 sequenceId) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3));
			try {
				stream.WriteUInt8(1);
				stream.WriteUInt16(sequenceId);
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendHciRequestReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] data) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + (1 + data.Length)));
			try {
				stream.WriteUInt8(3);
				stream.WriteUInt16(sequenceId);
				BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data);
		
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendHciInfoRequestReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] data) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3 + (1 + data.Length)));
			try {
				stream.WriteUInt8(5);
				stream.WriteUInt16(sequenceId);
				BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data);
		
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendHciVersionRequestReq(ILinkLayerClient ctrl, UInt16 sequenceId) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(3));
			try {
				stream.WriteUInt8(7);
				stream.WriteUInt16(sequenceId);
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendPseudoRandomNoiseTxRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(4));
			try {
				stream.WriteUInt8(2);
				stream.WriteUInt16(sequenceId);
				stream.WriteEnum8(executeResult);
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendHciRequestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(4));
			try {
				stream.WriteUInt8(4);
				stream.WriteUInt16(sequenceId);
				stream.WriteEnum8(executeResult);
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendHciInfoRequestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, byte[] data) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(4 + (1 + data.Length)));
			try {
				stream.WriteUInt8(6);
				stream.WriteUInt16(sequenceId);
				stream.WriteEnum8(executeResult);
				BaseTypesSerialization.CreateDynamicArrayWriter<byte, byte>(Network.WriteUInt8, Network.WriteUInt8)(stream, data);
		
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		private static void _SendHciVersionRequestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, byte interfaceProtocol, byte dswSw, byte radioProtocol) {
			Guard.ArgumentNotNull(ctrl, "ctrl");
			
			var stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint)(7));
			try {
				stream.WriteUInt8(8);
				stream.WriteUInt16(sequenceId);
				stream.WriteEnum8(executeResult);
				stream.WriteUInt8(interfaceProtocol);
				stream.WriteUInt8(dswSw);
				stream.WriteUInt8(radioProtocol);
				stream.FinalizeMessage();
			}
			finally {
				ctrl.LinkLayer.WriteEnd();
			}
		}

		public static void SendPseudoRandomNoiseTxReq(ILinkLayerClient ctrl, UInt16 sequenceId) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendPseudoRandomNoiseTxReq(ctrl, sequenceId);
		}

		public static void SendHciRequestReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] data) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendHciRequestReq(ctrl, sequenceId, data);
		}

		public static void SendHciInfoRequestReq(ILinkLayerClient ctrl, UInt16 sequenceId, byte[] data) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendHciInfoRequestReq(ctrl, sequenceId, data);
		}

		public static void SendHciVersionRequestReq(ILinkLayerClient ctrl, UInt16 sequenceId) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendHciVersionRequestReq(ctrl, sequenceId);
		}

		public static void SendPseudoRandomNoiseTxRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendPseudoRandomNoiseTxRsp(ctrl, sequenceId, executeResult);
		}

		public static void SendHciRequestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendHciRequestRsp(ctrl, sequenceId, executeResult);
		}

		public static void SendHciInfoRequestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, byte[] data) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendHciInfoRequestRsp(ctrl, sequenceId, executeResult, data);
		}

		public static void SendHciVersionRequestRsp(ILinkLayerClient ctrl, UInt16 sequenceId, ExecuteResult executeResult, byte interfaceProtocol, byte dswSw, byte radioProtocol) {
			Guard.ArgumentNotNull(ctrl, "ctrl");

			_SendHciVersionRequestRsp(ctrl, sequenceId, executeResult, interfaceProtocol, dswSw, radioProtocol);
		}

		public static void HandleMessage(IEngWiproMessageHandler handler, IStreamReader stream, ILog log) {
			Guard.ArgumentNotNull(handler, "handler");
			Guard.ArgumentNotNull(stream, "stream");
			Guard.ArgumentNotNull(log, "log");

			var msgId = stream.ReadUInt8();
			bool isHandled;
			switch (msgId) {
			case /* PseudoRandomNoiseTxReq */ 1: {
				var msg = new PseudoRandomNoiseTxReq();
				msg.sequenceId = stream.ReadUInt16();

				isHandled = handler.TryHandlePseudoRandomNoiseTxReq(msg);			
			} break;
			case /* HciRequestReq */ 3: {
				var msg = new HciRequestReq();
				msg.sequenceId = stream.ReadUInt16();
				msg.data = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);

				isHandled = handler.TryHandleHciRequestReq(msg);			
			} break;
			case /* HciInfoRequestReq */ 5: {
				var msg = new HciInfoRequestReq();
				msg.sequenceId = stream.ReadUInt16();
				msg.data = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);

				isHandled = handler.TryHandleHciInfoRequestReq(msg);			
			} break;
			case /* HciVersionRequestReq */ 7: {
				var msg = new HciVersionRequestReq();
				msg.sequenceId = stream.ReadUInt16();

				isHandled = handler.TryHandleHciVersionRequestReq(msg);			
			} break;
			case /* PseudoRandomNoiseTxRsp */ 2: {
				var msg = new PseudoRandomNoiseTxRsp();
				msg.sequenceId = stream.ReadUInt16();
				msg.executeResult = stream.ReadEnum8<ExecuteResult>();

				isHandled = handler.TryHandlePseudoRandomNoiseTxRsp(msg);			
			} break;
			case /* HciRequestRsp */ 4: {
				var msg = new HciRequestRsp();
				msg.sequenceId = stream.ReadUInt16();
				msg.executeResult = stream.ReadEnum8<ExecuteResult>();

				isHandled = handler.TryHandleHciRequestRsp(msg);			
			} break;
			case /* HciInfoRequestRsp */ 6: {
				var msg = new HciInfoRequestRsp();
				msg.sequenceId = stream.ReadUInt16();
				msg.executeResult = stream.ReadEnum8<ExecuteResult>();
				msg.data = BaseTypesSerialization.CreateDynamicArrayReader<byte, byte>(Network.ReadUInt8, Network.ReadUInt8)(stream);

				isHandled = handler.TryHandleHciInfoRequestRsp(msg);			
			} break;
			case /* HciVersionRequestRsp */ 8: {
				var msg = new HciVersionRequestRsp();
				msg.sequenceId = stream.ReadUInt16();
				msg.executeResult = stream.ReadEnum8<ExecuteResult>();
				msg.interfaceProtocol = stream.ReadUInt8();
				msg.dswSw = stream.ReadUInt8();
				msg.radioProtocol = stream.ReadUInt8();

				isHandled = handler.TryHandleHciVersionRequestRsp(msg);			
			} break;
			default:
				var desc = new HeaderDescriptorBuilder();
				desc.Add("msgId", msgId);

				log.WarnFormat("ignoring EngWipro protocol message ({0}) because we don't know how to parse", desc.ToString());
				return;
			}

			if (!isHandled) {
				var desc = new HeaderDescriptorBuilder();
				desc.Add("msgId", msgId);

				log.WarnFormat("ignoring EngWipro protocol spurious message ({0})", desc.ToString());
			}
		}

	}
}
