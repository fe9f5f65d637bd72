// Stand-in for the streamer firmware's RelayAisControl slave: the audio sources (phone, music
// player, audio jack), their activation, phone call actions and the stream volume.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayAisControl;
using AudioSource = Accessory.StandInStreamer.AudioSource;

namespace Accessory
{
    internal sealed partial class Session : IRelayAisControlSlaveCallbacks
    {
        private const int StreamVolumeMax = 15;

        public void SendAisStateChange(Source source)
        {
            if (CanIndicate(_aisControl))
            {
                _aisControl.SendAisStateChangeInd(source.id, source.state, source.hfpState);
            }
        }

        public void SendStreamingEnabled()
        {
            if (CanIndicate(_aisControl))
            {
                _aisControl.SendStreamingEnabledInd(_device.Streaming);
            }
        }

        /// <summary>Changes a source's state (an activated source replaces the active one) and returns the sources changed.</summary>
        private List<AudioSource> ChangeState(AudioSource source, SourceState state, HfpState hfpState)
        {
            var changed = new List<AudioSource>();
            var active = _device.ActiveAudioSource.HasValue ? FindSource(_device.ActiveAudioSource.Value) : null;
            if (state == SourceState.Active && active != null && active != source)
            {
                _device.SetSourceState(active, SourceState.Available, HfpState.NotApplicable);
                changed.Add(active);
            }
            _device.SetSourceState(source, state, hfpState);
            changed.Add(source);
            return changed;
        }

        private AudioSource FindSource(byte id)
        {
            return _device.AudioSources.FirstOrDefault(s => s.Source.id == id);
        }

        void IRelayAisControlSlaveCallbacks.GetAllAisReq(IRelayAisControlSlave sender, GetAllAisReq msg)
        {
            lock (_device.Sync)
            {
                sender.SendGetAllAisRsp(msg.sequenceId, Result.Ok, new AisList(_device.AudioSources.Select(s => s.Source).ToArray()));
            }
        }

        void IRelayAisControlSlaveCallbacks.GetAisNameReq(IRelayAisControlSlave sender, GetAisNameReq msg)
        {
            lock (_device.Sync)
            {
                var source = FindSource(msg.aisSourceId);
                sender.SendGetAisNameRsp(msg.sequenceId, source != null ? Result.Ok : Result.Failed, source != null ? Encoding.UTF8.GetBytes(source.Name) : new byte[0]);
            }
        }

        void IRelayAisControlSlaveCallbacks.GetAisSourceReq(IRelayAisControlSlave sender, GetAisSourceReq msg)
        {
            lock (_device.Sync)
            {
                var source = FindSource(msg.aisSourceId);
                sender.SendGetAisSourceRsp(msg.sequenceId, source != null ? Result.Ok : Result.Failed, source != null ? source.Source : new Source { id = msg.aisSourceId });
            }
        }

        void IRelayAisControlSlaveCallbacks.AisSourceActivateReq(IRelayAisControlSlave sender, AisSourceActivateReq msg)
        {
            lock (_device.Sync)
            {
                var source = FindSource(msg.aisSourceId);
                var ok = _device.Streaming && source != null && source.Source.state != SourceState.Absent;
                var changed = ok && source.Source.state != SourceState.Active ? ChangeState(source, SourceState.Active, source.Source.hfpState) : new List<AudioSource>();
                sender.SendAisSourceActivateRsp(msg.sequenceId, ok ? Result.Ok : Result.Failed);
                changed.ForEach(c => SendAisStateChange(c.Source));
            }
        }

        void IRelayAisControlSlaveCallbacks.AisSourceDeactivateReq(IRelayAisControlSlave sender, AisSourceDeactivateReq msg)
        {
            lock (_device.Sync)
            {
                var active = _device.ActiveAudioSource.HasValue ? FindSource(_device.ActiveAudioSource.Value) : null;
                var changed = active != null ? ChangeState(active, SourceState.Available, HfpState.NotApplicable) : new List<AudioSource>();
                sender.SendAisSourceDeactivateRsp(msg.sequenceId, Result.Ok);
                changed.ForEach(c => SendAisStateChange(c.Source));
            }
        }

        void IRelayAisControlSlaveCallbacks.PhoneCallActionReq(IRelayAisControlSlave sender, PhoneCallActionReq msg)
        {
            lock (_device.Sync)
            {
                var source = FindSource(msg.aisSourceId);
                if (source == null || source.Source.type != SourceType.Hfp)
                {
                    sender.SendPhoneCallActionRsp(msg.sequenceId, PhoneCallActionResult.NotApplicable);
                    return;
                }
                var state = source.Source.state;
                var hfp = source.Source.hfpState;
                SourceState? newState = null;
                var newHfp = hfp;
                switch (msg.action)
                {
                    case PhoneCallActionType.Accept when state == SourceState.Ringing:
                        newState = SourceState.Active;
                        newHfp = HfpState.HsAudioActive;
                        break;
                    case PhoneCallActionType.Reject when state == SourceState.Ringing:
                    case PhoneCallActionType.HangUp when state == SourceState.Active:
                        newState = SourceState.Available;
                        newHfp = HfpState.NotApplicable;
                        break;
                    case PhoneCallActionType.Hold when state == SourceState.Active && hfp != HfpState.CallHold:
                        newState = state;
                        newHfp = HfpState.CallHold;
                        break;
                    case PhoneCallActionType.Transfer when state == SourceState.Active:
                        newState = state;
                        newHfp = hfp == HfpState.PhoneAudioActive ? HfpState.HsAudioActive : HfpState.PhoneAudioActive;
                        break;
                    case PhoneCallActionType.VoiceDial when state == SourceState.Available:
                    case PhoneCallActionType.Redial when state == SourceState.Available:
                    case PhoneCallActionType.CallPredefinedNo when state == SourceState.Available && _device.SpeedDialNumber.Length > 0:
                        newState = SourceState.Active;
                        newHfp = HfpState.DiallingActive;
                        break;
                }
                var changed = newState.HasValue ? ChangeState(source, newState.Value, newHfp) : new List<AudioSource>();
                sender.SendPhoneCallActionRsp(msg.sequenceId, newState.HasValue ? PhoneCallActionResult.Ok : PhoneCallActionResult.InvalidState);
                changed.ForEach(c => SendAisStateChange(c.Source));
            }
        }

        void IRelayAisControlSlaveCallbacks.AisVolumeUpReq(IRelayAisControlSlave sender, AisVolumeUpReq msg)
        {
            sender.SendAisVolumeUpRsp(msg.sequenceId, StepStreamVolume(1));
        }

        void IRelayAisControlSlaveCallbacks.AisVolumeDownReq(IRelayAisControlSlave sender, AisVolumeDownReq msg)
        {
            sender.SendAisVolumeDownRsp(msg.sequenceId, StepStreamVolume(-1));
        }

        void IRelayAisControlSlaveCallbacks.IsStreamingEnabledReq(IRelayAisControlSlave sender, IsStreamingEnabledReq msg)
        {
            lock (_device.Sync) { sender.SendIsStreamingEnabledRsp(msg.sequenceId, Result.Ok, _device.Streaming); }
        }

        private Result StepStreamVolume(int delta)
        {
            lock (_device.Sync)
            {
                var active = _device.ActiveAudioSource.HasValue ? FindSource(_device.ActiveAudioSource.Value) : null;
                if (active == null || active.Source.capability != Capabilities.IsVolumeAdjustable)
                {
                    return Result.Failed;
                }
                _device.StreamVolume = System.Math.Clamp(_device.StreamVolume + delta, 0, StreamVolumeMax);
                return Result.Ok;
            }
        }
    }
}
