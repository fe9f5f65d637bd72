// Stand-in for the streamer firmware's RelayStreamer_2 slave: fitting blob, configuration, keys,
// pairing mode and battery, answered from the StandInStreamer state.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayStreamer_2;

namespace Accessory
{
    internal sealed partial class Session : IRelayStreamer_2SlaveCallbacks
    {
        private static readonly Dictionary<ConfigElement, Type> ConfigValueTypes = new Dictionary<ConfigElement, Type>
        {
            { ConfigElement.BeepOrVoice, typeof(BeepOrVoiceEnum) },
            { ConfigElement.VoiceAlertMode, typeof(VoiceAlertModeEnum) },
            { ConfigElement.VoiceLang, typeof(VoiceLangEnum) },
            { ConfigElement.CallerIdent, typeof(CallerIdentEnum) },
            { ConfigElement.MainButtonLong, typeof(MainButtonLongEnum) },
            { ConfigElement.MainButtonLongDuringPhoneCall, typeof(MainButtonLongDuringPhoneCallEnum) },
            { ConfigElement.FunctionButtonLong, typeof(FunctionButtonLongEnum) },
            { ConfigElement.FunctionButtonLongDuringPhoneCall, typeof(FunctionButtonLongDuringPhoneCallEnum) },
        };

        private static readonly Regex DialNumber = new Regex(@"^([+]?[0-9]{1,20})?$");

        public void SendBatteryChanged()
        {
            if (CanIndicate(_streamer))
            {
                _streamer.SendBatteryChangedInd(_device.BatteryLevel, StandInStreamer.BatteryStateOf(_device.BatteryLevel));
            }
        }

        public void SendKeyAction(KeyAction action)
        {
            if (CanIndicate(_streamer))
            {
                _streamer.SendKeysActionInd(action);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.IsNeckloopPluggedReq(IRelayStreamer_2Slave sender, IsNeckloopPluggedReq msg)
        {
            lock (_device.Sync) { sender.SendIsNeckloopPluggedRsp(msg.sequenceId, Result.Ok, _device.Neckloop); }
        }

        void IRelayStreamer_2SlaveCallbacks.IsRcFunctionEnabledReq(IRelayStreamer_2Slave sender, IsRcFunctionEnabledReq msg)
        {
            sender.SendIsRcFunctionEnabledRsp(msg.sequenceId, Result.Ok, _device.RcFunctionEnabled);
        }

        void IRelayStreamer_2SlaveCallbacks.GetFittingBlobInfoReq(IRelayStreamer_2Slave sender, GetFittingBlobInfoReq msg)
        {
            sender.SendGetFittingBlobInfoRsp(msg.sequenceId, Result.Ok, new RelayStreamer_2.Guid(_device.FittingGuid.ToByteArray()));
        }

        void IRelayStreamer_2SlaveCallbacks.GetFittingBlobReq(IRelayStreamer_2Slave sender, GetFittingBlobReq msg)
        {
            sender.SendGetFittingBlobRsp(msg.sequenceId, Result.Ok, new Blob(_device.FittingBlobBytes));
        }

        void IRelayStreamer_2SlaveCallbacks.StartPairingModeReq(IRelayStreamer_2Slave sender, StartPairingModeReq msg)
        {
            lock (_device.Sync)
            {
                _device.PairingMode = true;
                sender.SendStartPairingModeRsp(msg.sequenceId, Result.Ok);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.IsInPairingModeReq(IRelayStreamer_2Slave sender, IsInPairingModeReq msg)
        {
            lock (_device.Sync) { sender.SendIsInPairingModeRsp(msg.sequenceId, Result.Ok, _device.PairingMode); }
        }

        void IRelayStreamer_2SlaveCallbacks.ConfigGetReq(IRelayStreamer_2Slave sender, ConfigGetReq msg)
        {
            lock (_device.Sync)
            {
                int value;
                var known = _device.Configuration.TryGetValue(msg.element, out value);
                sender.SendConfigGetRsp(msg.sequenceId, known ? Result.Ok : Result.Failed, value);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.ConfigSetReq(IRelayStreamer_2Slave sender, ConfigSetReq msg)
        {
            lock (_device.Sync)
            {
                Type valueType;
                var valid = _device.Configurable && ConfigValueTypes.TryGetValue(msg.element, out valueType)
                    && msg.configValue >= 0 && msg.configValue <= byte.MaxValue && Enum.IsDefined(valueType, (byte)msg.configValue);
                if (valid && _device.Configuration[msg.element] != msg.configValue)
                {
                    _device.Configuration[msg.element] = msg.configValue;
                    _device.ConfigurationSaved = false;
                }
                sender.SendConfigSetRsp(msg.sequenceId, valid ? Result.Ok : Result.Failed);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.ConfigSaveReq(IRelayStreamer_2Slave sender, ConfigSaveReq msg)
        {
            lock (_device.Sync)
            {
                if (_device.Configurable)
                {
                    _device.SaveConfiguration();
                }
                sender.SendConfigSaveRsp(msg.sequenceId, _device.Configurable ? Result.Ok : Result.Failed);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.KeysLockReq(IRelayStreamer_2Slave sender, KeysLockReq msg)
        {
            SetKeysLocked(sender, msg.sequenceId, true);
        }

        void IRelayStreamer_2SlaveCallbacks.KeysUnlockReq(IRelayStreamer_2Slave sender, KeysUnlockReq msg)
        {
            SetKeysLocked(sender, msg.sequenceId, false);
        }

        void IRelayStreamer_2SlaveCallbacks.RebootDeviceReq(IRelayStreamer_2Slave sender, RebootDeviceReq msg)
        {
            lock (_device.Sync)
            {
                _device.Reboot(msg.saveConfig);
                sender.SendRebootDeviceRsp(msg.sequenceId, Result.Ok);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.ConfigGetStringReq(IRelayStreamer_2Slave sender, ConfigGetStringReq msg)
        {
            lock (_device.Sync)
            {
                var known = msg.element == ConfigStringElement.PredefinedDialNumber;
                sender.SendConfigGetStringRsp(msg.sequenceId, known ? Result.Ok : Result.Failed, known ? Encoding.UTF8.GetBytes(_device.SpeedDialNumber) : new byte[0]);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.ConfigSetStringReq(IRelayStreamer_2Slave sender, ConfigSetStringReq msg)
        {
            lock (_device.Sync)
            {
                var number = Encoding.UTF8.GetString(msg.configValue ?? new byte[0]);
                var valid = _device.Configurable && msg.element == ConfigStringElement.PredefinedDialNumber && DialNumber.IsMatch(number);
                if (valid && _device.SpeedDialNumber != number)
                {
                    _device.SpeedDialNumber = number;
                    _device.ConfigurationSaved = false;
                }
                sender.SendConfigSetStringRsp(msg.sequenceId, valid ? Result.Ok : Result.Failed);
            }
        }

        void IRelayStreamer_2SlaveCallbacks.IsConfigChangeableReq(IRelayStreamer_2Slave sender, IsConfigChangeableReq msg)
        {
            sender.SendIsConfigChangeableRsp(msg.sequenceId, Result.Ok, _device.Configurable);
        }

        void IRelayStreamer_2SlaveCallbacks.IsKeysLockedReq(IRelayStreamer_2Slave sender, IsKeysLockedReq msg)
        {
            lock (_device.Sync) { sender.SendIsKeysLockedRsp(msg.sequenceId, Result.Ok, _device.KeysLocked); }
        }

        void IRelayStreamer_2SlaveCallbacks.GetBatteryReq(IRelayStreamer_2Slave sender, GetBatteryReq msg)
        {
            lock (_device.Sync)
            {
                sender.SendGetBatteryRsp(msg.sequenceId, Result.Ok, _device.BatteryLevel, StandInStreamer.BatteryStateOf(_device.BatteryLevel));
            }
        }

        private void SetKeysLocked(IRelayStreamer_2Slave sender, ushort sequenceId, bool locked)
        {
            lock (_device.Sync)
            {
                var changed = _device.KeysLocked != locked;
                _device.KeysLocked = locked;
                if (locked)
                {
                    sender.SendKeysLockRsp(sequenceId, Result.Ok);
                }
                else
                {
                    sender.SendKeysUnlockRsp(sequenceId, Result.Ok);
                }
                if (changed)
                {
                    SendKeyAction(locked ? KeyAction.KeysLocked : KeyAction.KeysUnlocked);
                }
            }
        }
    }
}
