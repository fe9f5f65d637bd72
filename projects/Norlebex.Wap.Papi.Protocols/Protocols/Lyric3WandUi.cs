using System;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Handling of Lyric3WandUi protocol messages.
    /// </summary>
    /// <remarks>
    /// This is PCA messages for the Lyric3 Wand UI.
    /// </remarks>
    public static class Lyric3WandUi
    {
        #region Enums

        #region Button

        /// <summary>
        /// Argument of type uint8.
        /// </summary>
        /// <remarks>
        /// Enum values for the button.
        /// </remarks>
        public enum Button : byte
        {
            /// <summary>
            /// Left button.
            /// </summary>
            Left = 0x01,

            /// <summary>
            /// Right button.
            /// </summary>
            Right = 0x02,
        }

        #endregion

        #region ExecuteResult

        /// <summary>
        /// Argument of type uint8.
        /// </summary>
        /// <remarks>
        /// Enum values used for the execute result.
        /// </remarks>
        public enum ExecuteResult : byte
        {
            /// <summary>
            /// Message was executed without problems.
            /// </summary>
            Ok = 0x01,

            /// <summary>
            /// The request is not supported, for example changing gain.
            /// </summary>
            UnsupportedRequest = 0x02,

            /// <summary>
            /// One of the requested parameters are out of range.
            /// </summary>
            ParameterValueOutOfRange = 0x03,

            /// <summary>
            /// A power failure occured lowering the current power output of an accessory.
            /// </summary>
            PowerFailure = 0x04,
        }

        #endregion

        #region LedMode

        /// <summary>
        /// Argument of type uint8.
        /// </summary>
        /// <remarks>
        /// Enum values specifies different runtime modes or scenarios for Lyric3 Wand UI.
        /// </remarks>
        public enum LedMode : byte
        {
            /// <summary>
            /// Everything off, no user interaction is possible.
            /// </summary>
            Off = 0x01,

            /// <summary>
            /// Green LED shines solid.
            /// </summary>
            OnGreenSolid = 0x02,

            /// <summary>
            /// Green LED is blinking.
            /// </summary>
            OnGreenBlinking = 0x03,

            /// <summary>
            /// Red LED shines solid.
            /// </summary>
            OnRedSolid = 0x04,

            /// <summary>
            /// Red LED is blinking.
            /// </summary>
            OnRedBlinking = 0x05,

            /// <summary>
            /// Yellow LED shines solid.
            /// </summary>
            OnYellowSolid = 0x06,

            /// <summary>
            /// Yellow LED is blinking.
            /// </summary>
            OnYellowBlinking = 0x07,
        }

        #endregion

        #region Status

        /// <summary>
        /// Argument of type uint8.
        /// </summary>
        /// <remarks>
        /// Enum values used for the Wand UI status.
        /// </remarks>
        public enum Status : byte
        {
            /// <summary>
            /// Never seen cable charger. All systems available.
            /// </summary>
            Ok = 0x01,

            /// <summary>
            /// Power extraction of the USB driver failed, so this system is not powering any more.
            /// </summary>
            UsbDriverLowPowerFailure = 0x02,
        }

        #endregion

        #endregion

        #region Messages

        #region GetStatus

        #region GetStatusReq

        /// <summary>
        /// Request status from cable charger.
        /// </summary>
        public class GetStatusReq
        {
            /// <summary>
            /// Sequence id.
            /// </summary>
            /// <value>16 bit, unsigned</value>
            public ushort sequenceId;
        }

        /// <summary>
        /// Request status from cable charger.
        /// </summary>
        /// <remarks>
        /// This method does not validate arguments, use is adviced only for testing purpose,
        /// otherwise prefer using the <see cref="ILyric3WandUiMessageHandler.TryHandleGetStatusReq"/> method.
        /// </remarks>
        /// <param name="ctrl">Underlying link-layer instance.</param>
        /// <param name="sequenceId">Argument of type uint16.</param>
        /// <remarks>
        /// Length: 3.
        /// </remarks>
        public static void SendGetStatusReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            // Only ctrl is checked; the enum value is written as given, even when it is outside
            // the defined members.
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetStatusReq(ctrl, sequenceId);
        }

        #endregion

        #region GetStatusRsp

        /// <summary>
        /// Request status from cable charger.
        /// </summary>
        public class GetStatusRsp
        {
            /// <summary>
            /// Sequence id.
            /// </summary>
            /// <value>16 bit, unsigned</value>
            public ushort sequenceId;

            /// <summary>
            /// Execute result.
            /// </summary>
            /// <value>Enumeration of type <see cref="ExecuteResult"/></value>
            public Lyric3WandUi.ExecuteResult executeResult;

            /// <summary>
            /// Status.
            /// </summary>
            /// <value>Enumeration of type <see cref="Status"/></value>
            public Lyric3WandUi.Status status;
        }

        /// <summary>
        /// Request status from cable charger.
        /// </summary>
        /// <remarks>
        /// This method does not validate arguments, use is adviced only for testing purpose,
        /// otherwise prefer using the <see cref="ILyric3WandUiMessageHandler.TryHandleGetStatusRsp"/> method.
        /// </remarks>
        /// <param name="ctrl">Underlying link-layer instance.</param>
        /// <param name="sequenceId">Argument of type uint16.</param>
        /// <param name="executeResult">Argument of type Lyric3WandUi.ExecuteResult.</param>
        /// <param name="status">Argument of type Lyric3WandUi.Status.</param>
        /// <remarks>
        /// Length: 5.
        /// </remarks>
        public static void SendGetStatusRsp(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.ExecuteResult executeResult, Lyric3WandUi.Status status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetStatusRsp(ctrl, sequenceId, executeResult, status);
        }

        #endregion

        #endregion

        #region OverrideLedMode

        #region OverrideLedModeReq

        /// <summary>
        /// Override LED mode. This forces the cable charger into the HiControl LED runtime style.
        /// </summary>
        public class OverrideLedModeReq
        {
            /// <summary>
            /// Sequence id.
            /// </summary>
            /// <value>16 bit, unsigned</value>
            public ushort sequenceId;

            /// <summary>
            /// Led mode wanted.
            /// </summary>
            /// <value>Enumeration of type <see cref="LedMode"/></value>
            public Lyric3WandUi.LedMode ledMode;

            /// <summary>
            /// Override duration in seconds. 0=until overridden again. Max value=10 seconds.
            /// </summary>
            /// <value>32 bit, unsigned</value>
            public uint overrideDuration;
        }

        /// <summary>
        /// Override LED mode. This forces the cable charger into the HiControl LED runtime style.
        /// </summary>
        /// <remarks>
        /// This method does not validate arguments, use is adviced only for testing purpose,
        /// otherwise prefer using the <see cref="ILyric3WandUiMessageHandler.TryHandleOverrideLedModeReq"/> method.
        /// </remarks>
        /// <param name="ctrl">Underlying link-layer instance.</param>
        /// <param name="sequenceId">Argument of type uint16.</param>
        /// <param name="ledMode">Argument of type Lyric3WandUi.LedMode.</param>
        /// <param name="overrideDuration">Argument of type uint32.</param>
        /// <remarks>
        /// Length: 8.
        /// </remarks>
        public static void SendOverrideLedModeReq(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.LedMode ledMode, uint overrideDuration)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOverrideLedModeReq(ctrl, sequenceId, ledMode, overrideDuration);
        }

        #endregion

        #region OverrideLedModeRsp

        /// <summary>
        /// Override LED mode.
        /// </summary>
        public class OverrideLedModeRsp
        {
            /// <summary>
            /// Sequence id.
            /// </summary>
            /// <value>16 bit, unsigned</value>
            public ushort sequenceId;

            /// <summary>
            /// Execute result.
            /// </summary>
            /// <value>Enumeration of type <see cref="ExecuteResult"/></value>
            public Lyric3WandUi.ExecuteResult executeResult;
        }

        /// <summary>
        /// Override LED mode.
        /// </summary>
        /// <remarks>
        /// This method does not validate arguments, use is adviced only for testing purpose,
        /// otherwise prefer using the <see cref="ILyric3WandUiMessageHandler.TryHandleOverrideLedModeRsp"/> method.
        /// </remarks>
        /// <param name="ctrl">Underlying link-layer instance.</param>
        /// <param name="sequenceId">Argument of type uint16.</param>
        /// <param name="executeResult">Argument of type Lyric3WandUi.ExecuteResult.</param>
        /// <remarks>
        /// Length: 4.
        /// </remarks>
        public static void SendOverrideLedModeRsp(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendOverrideLedModeRsp(ctrl, sequenceId, executeResult);
        }

        #endregion

        #endregion

        #region ButtonPressed

        #region ButtonPressedInd

        /// <summary>
        /// Indicates that a button has been pressed (onoff event isn't considered here).
        /// </summary>
        public class ButtonPressedInd
        {
            /// <summary>
            /// Sequence id.
            /// </summary>
            /// <value>16 bit, unsigned</value>
            public ushort sequenceId;

            /// <summary>
            /// Button that has been pressed.
            /// </summary>
            /// <value>Enumeration of type <see cref="Button"/></value>
            public Lyric3WandUi.Button button;
        }

        /// <summary>
        /// Indicates that a button has been pressed (onoff event isn't considered here).
        /// </summary>
        /// <remarks>
        /// This method does not validate arguments, use is adviced only for testing purpose,
        /// otherwise prefer using the <see cref="ILyric3WandUiMessageHandler.TryHandleButtonPressedInd"/> method.
        /// </remarks>
        /// <param name="ctrl">Underlying link-layer instance.</param>
        /// <param name="sequenceId">Argument of type uint16.</param>
        /// <param name="button">Argument of type Lyric3WandUi.Button.</param>
        /// <remarks>
        /// Length: 4.
        /// </remarks>
        public static void SendButtonPressedInd(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.Button button)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendButtonPressedInd(ctrl, sequenceId, button);
        }

        #endregion

        #endregion

        #region Serialization

        /// <summary>
        /// Frame layout: message id 0x01 (1 byte) followed by the sequence id (2 bytes), which adds
        /// up to the declared length of 3.
        /// </summary>
        private static void _SendGetStatusReq(ILinkLayerClient ctrl, ushort sequenceId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The length passed to WriteBegin must equal the bytes written below; changing a field
            // means updating this number.
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 3u);
            try
            {
                Network.WriteUInt8(writer, 0x01);
                Network.WriteUInt16(writer, sequenceId);
                // FinalizeMessage is only reached when every write succeeds, while WriteEnd in the
                // finally block always releases the writer.
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Frame layout: id 0x03 (1 byte), sequence id (2), ledMode (1), duration (4), for a total
        /// of 1+2+1+4 = 8.
        /// </summary>
        private static void _SendOverrideLedModeReq(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.LedMode ledMode, uint overrideDuration)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 8u);
            try
            {
                Network.WriteUInt8(writer, 0x03);
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, ledMode);
                // The duration is sent unchecked, so values above the documented 10-second maximum
                // still reach the wire.
                Network.WriteUInt32(writer, overrideDuration);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Frame layout: id 0x02 (1 byte), sequence id (2), executeResult (1), status (1), for a
        /// total of 5.
        /// </summary>
        private static void _SendGetStatusRsp(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.ExecuteResult executeResult, Lyric3WandUi.Status status)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 5u);
            try
            {
                Network.WriteUInt8(writer, 0x02);
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                BaseTypesSerialization.WriteEnum8(writer, status);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Frame layout: id 0x04 (1 byte), sequence id (2), executeResult (1), for a total of 4.
        /// </summary>
        private static void _SendOverrideLedModeRsp(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4u);
            try
            {
                Network.WriteUInt8(writer, 0x04);
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, executeResult);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Frame layout: id 0x05 (1 byte), sequence id (2), button (1), for a total of 4.
        /// </summary>
        private static void _SendButtonPressedInd(ILinkLayerClient ctrl, ushort sequenceId, Lyric3WandUi.Button button)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var writer = ctrl.LinkLayer.WriteBegin(ctrl, 4u);
            try
            {
                Network.WriteUInt8(writer, 0x05);
                Network.WriteUInt16(writer, sequenceId);
                BaseTypesSerialization.WriteEnum8(writer, button);
                writer.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        #endregion

        /// <summary>
        /// <para>
        /// Handles messages composed using Lyric3WandUi protocol.
        /// </para>
        /// <para>
        /// For each message found, calls the message handling method
        /// from the <see cref="ILyric3WandUiMessageHandler"/> with
        /// an instance of message structure initialized with argument
        /// values carried through the message.
        /// </para>
        /// </summary>
        /// <param name='handler'>Handler for incoming messages.</param>
        /// <param name='stream'>Stream with messages.</param>
        /// <seealso cref="Lyric3WandUi"/>
        public static void HandleMessage(ILyric3WandUiMessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The first byte selects the message; the fields that follow must be read in exactly
            // the order the _Send methods wrote them.
            var msgId = Network.ReadUInt8(stream); var handled = false;
            // These ids must match the first byte written by the serializer for the same message.
            if (msgId == 0x01) // GetStatus.GetStatusReq
            {
                var msg = new Lyric3WandUi.GetStatusReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                handled = handler.TryHandleGetStatusReq(msg);
            }
            else if (msgId == 0x03) // OverrideLedMode.OverrideLedModeReq
            {
                var msg = new Lyric3WandUi.OverrideLedModeReq();
                msg.sequenceId = Network.ReadUInt16(stream);
                // The enum is read from a single byte, mirroring WriteEnum8 on the sending side.
                msg.ledMode = BaseTypesSerialization.ReadEnum8<Lyric3WandUi.LedMode>(stream);
                // The 32-bit duration is read last because it was written last; the reads must
                // stay in the same order as the writes.
                msg.overrideDuration = Network.ReadUInt32(stream);
                handled = handler.TryHandleOverrideLedModeReq(msg);
            }
            else if (msgId == 0x02) // GetStatus.GetStatusRsp
            {
                var msg = new Lyric3WandUi.GetStatusRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<Lyric3WandUi.ExecuteResult>(stream);
                msg.status = BaseTypesSerialization.ReadEnum8<Lyric3WandUi.Status>(stream);
                handled = handler.TryHandleGetStatusRsp(msg);
            }
            else if (msgId == 0x04) // OverrideLedMode.OverrideLedModeRsp
            {
                var msg = new Lyric3WandUi.OverrideLedModeRsp();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.executeResult = BaseTypesSerialization.ReadEnum8<Lyric3WandUi.ExecuteResult>(stream);
                handled = handler.TryHandleOverrideLedModeRsp(msg);
            }
            else if (msgId == 0x05) // ButtonPressed.ButtonPressedInd
            {
                var msg = new Lyric3WandUi.ButtonPressedInd();
                msg.sequenceId = Network.ReadUInt16(stream);
                msg.button = BaseTypesSerialization.ReadEnum8<Lyric3WandUi.Button>(stream);
                handled = handler.TryHandleButtonPressedInd(msg);
            }
            else
            {
                // Unknown ids return here, after the one id byte has been read, and the remaining
                // bytes are left unread.
                var descriptor = new HeaderDescriptorBuilder();
                descriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring Lyric3WandUi protocol message ({0}) because we don't know how to parse",
                    descriptor.ToString());
                return;
            }
            // A known message that no handler accepted, such as a response without a matching
            // pending request, is logged and dropped rather than raised as an error.
            if (!handled)
            {
                var descriptor = new HeaderDescriptorBuilder();
                descriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring Lyric3WandUi protocol spurious message ({0})", descriptor.ToString());
            }
        }
        #endregion
    }
}
