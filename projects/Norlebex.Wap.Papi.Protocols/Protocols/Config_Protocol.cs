/*
 * Encoders for the eight Config messages, plus the byte-backed result enums they carry. Each
 * encoder computes the exact message size up front and passes it to the link layer's WriteBegin.
 * It then writes the one-byte message ID and each field in order and finalizes the message.
 * WriteEnd is called in a finally block, so every WriteBegin is matched even when a write throws.
 * The field order and sizes here must match what HandleMessage reads back.
 */
using System;
using System.Runtime.CompilerServices;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public static partial class Config
    {
        /// <summary>
        /// Byte-backed so WriteEnum8 and ReadEnum8 carry each value in one byte; the numeric values
        /// appear on the wire and must stay stable.
        /// </summary>
        public enum ReadResult : byte
        {
            OK = 0,
            GeneralError = 1,
            UnknownItem = 2,
            ValueTooLarge = 3,
        }

        public enum WriteEndResult : byte
        {
            OK = 0,
            ProtocolError = 1,
            WriteError = 2,
            StorageError = 3,
        }

        public enum WriteResult : byte
        {
            OK = 0,
            GeneralError = 1,
            ProtocolError = 2,
            UnknownItem = 3,
        }

        private static void _SendReadItemReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            UInt16 groupId,
            UInt16 itemId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The size is the ID byte plus three 16-bit fields: 1 + 2 + 2 + 2 = 7 bytes.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 1 +
                2 + /* sequenceId */
                2 + /* groupId */
                2 /* itemId */
                );

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 1);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                /* groupId */
                Network.WriteUInt16(stream, groupId);

                /* itemId */
                Network.WriteUInt16(stream, itemId);

                // Finalizes the message before WriteEnd in the finally block ends the write.
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendWriteBeginReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // Only the ID and the sequence ID: 3 bytes.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 1 +
                2 /* sequenceId */
                );

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 5);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendWriteItemReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            UInt16 groupId,
            UInt16 itemId,
            byte[] value)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The variable size needs the uint cast. For example, a 10-byte value gives 1 + 2 + 2
            // + 2 + (4 + 10) = 21 bytes, where the 4 is the 32-bit length prefix.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint) (1 +
                2 + /* sequenceId */
                2 + /* groupId */
                2 + /* itemId */
                (4 + value.Length) /* value */
                ));

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 3);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                /* groupId */
                Network.WriteUInt16(stream, groupId);

                /* itemId */
                Network.WriteUInt16(stream, itemId);

                /* value */
                BaseTypesSerialization.CreateDynamicArrayWriter<UInt32, byte>(
                    Network.WriteUInt32,
                    Network.WriteUInt8
                    )(stream, value);

                stream.FinalizeMessage();
            }
            finally
            {
                // Runs whether or not writing failed, so this WriteBegin always gets its matching
                // WriteEnd.
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendWriteEndReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 1 +
                2 /* sequenceId */
                );

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 7);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendReadItemRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            ReadResult result,
            byte[] value)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // 1 ID byte, 2 for the sequence ID, 1 for the result, then 4 plus the payload length;
            // an empty value still costs 4 bytes.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, (uint) (1 +
                2 + /* sequenceId */
                1 + /* result */
                (4 + value.Length) /* value */
                ));

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 2);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                /* result */
                BaseTypesSerialization.WriteEnum8(stream, result);

                /* value */
                BaseTypesSerialization.CreateDynamicArrayWriter<UInt32, byte>(
                    Network.WriteUInt32,
                    Network.WriteUInt8
                    )(stream, value);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendWriteBeginRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The response carries only the sequence ID, so it takes the same 3 bytes as its
            // request.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 1 +
                2 /* sequenceId */
                );

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 6);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendWriteItemRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            WriteResult result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // ID, sequence ID and result byte: 4 bytes.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 1 +
                2 + /* sequenceId */
                1 /* result */
                );

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 4);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                /* result */
                BaseTypesSerialization.WriteEnum8(stream, result);

                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }


        private static void _SendWriteEndRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            WriteEndResult result)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // Same 4-byte layout as WriteItemRsp; only the message ID 8 and the result enum
            // differ.
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 1 +
                2 + /* sequenceId */
                1 /* result */
                );

            try
            {
                /* messageId */
                Network.WriteUInt8(stream, 8);

                /* sequenceId */
                Network.WriteUInt16(stream, sequenceId);

                /* result */
                BaseTypesSerialization.WriteEnum8(stream, result);

                stream.FinalizeMessage();
            }
            finally
            {
                // Paired with the WriteBegin above even if FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }
    }
}
