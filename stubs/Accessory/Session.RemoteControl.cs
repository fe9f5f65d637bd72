// Stand-in for the streamer firmware's RelayHiRemoteControl_2 slave: relays volume, mute, program,
// zoom, beep and CROS balance requests to the fitted hearing aids held in StandInStreamer.
using System;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;
using HearingAid = Accessory.StandInStreamer.HearingAid;

namespace Accessory
{
    internal sealed partial class Session : IRelayHiRemoteControl_2SlaveCallbacks
    {
        public void SendProgramChangeNext(HiSide side)
        {
            if (CanIndicate(_remoteControl))
            {
                _remoteControl.SendProgramChangeNextInd(side);
            }
        }

        /// <summary>Applies the change to each selected aid; a selected side with no fitted aid fails.</summary>
        private Result ForSides(HiSide selection, Func<HearingAid, Result> change)
        {
            lock (_device.Sync)
            {
                var sides = selection == HiSide.Both ? new[] { Side.Left, Side.Right } : new[] { selection == HiSide.Left ? Side.Left : Side.Right };
                var aids = sides.Select(s => _device.HearingAids[(int)s]).Where(a => a != null).ToList();
                if (aids.Count == 0)
                {
                    return selection == HiSide.Left ? Result.FailedLeft : selection == HiSide.Right ? Result.FailedRight : Result.FailedBoth;
                }
                var results = aids.Select(change).ToList();
                return results.FirstOrDefault(r => r != Result.Ok);
            }
        }

        private static Result StepVolume(HiSide side, VolType type, int delta, Func<HiSide, Func<HearingAid, Result>, Result> forSides)
        {
            if (type == VolType.Noiser)
            {
                return Result.FailedBoth;
            }
            return forSides(side, aid =>
            {
                aid.Volume = Math.Clamp(aid.Volume + delta, FittingBlob.VolumeMinStep, FittingBlob.VolumeMaxStep);
                return Result.Ok;
            });
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.VolumeUpReq(IRelayHiRemoteControl_2Slave sender, VolumeUpReq msg)
        {
            sender.SendVolumeUpRsp(msg.sequenceId, StepVolume(msg.hiSelection, msg.volumeType, 1, ForSides));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.VolumeDownReq(IRelayHiRemoteControl_2Slave sender, VolumeDownReq msg)
        {
            sender.SendVolumeDownRsp(msg.sequenceId, StepVolume(msg.hiSelection, msg.volumeType, -1, ForSides));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.SetVolumeReq(IRelayHiRemoteControl_2Slave sender, SetVolumeReq msg)
        {
            var inRange = msg.volumeStep >= FittingBlob.VolumeMinStep && msg.volumeStep <= FittingBlob.VolumeMaxStep;
            var result = msg.volumeType == VolType.Noiser ? Result.FailedBoth
                : !inRange ? Result.RangeErr
                : ForSides(msg.hiSelection, aid =>
                {
                    aid.Volume = msg.volumeStep;
                    return Result.Ok;
                });
            sender.SendSetVolumeRsp(msg.sequenceId, result);
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.MicMuteReq(IRelayHiRemoteControl_2Slave sender, MicMuteReq msg)
        {
            sender.SendMicMuteRsp(msg.sequenceId, ForSides(msg.hiSelection, aid =>
            {
                aid.Muted = true;
                return Result.Ok;
            }));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.MicUnmuteReq(IRelayHiRemoteControl_2Slave sender, MicUnmuteReq msg)
        {
            sender.SendMicUnmuteRsp(msg.sequenceId, ForSides(msg.hiSelection, aid =>
            {
                aid.Muted = false;
                return Result.Ok;
            }));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.SetZoomReq(IRelayHiRemoteControl_2Slave sender, SetZoomReq msg)
        {
            Result result;
            lock (_device.Sync)
            {
                var inRange = FittingBlob.ZoomRange.Any(z => z.ToString() == msg.zoomPosition.ToString());
                result = !_device.HearingAids.Any(a => a != null && StandInStreamer.HasZoom(a)) ? Result.FailedBoth
                    : !inRange ? Result.RangeErr
                    : Result.Ok;
                if (result == Result.Ok)
                {
                    _device.Zoom = msg.zoomPosition;
                }
            }
            sender.SendSetZoomRsp(msg.sequenceId, result);
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.SetProgramNextReq(IRelayHiRemoteControl_2Slave sender, SetProgramNextReq msg)
        {
            sender.SendSetProgramNextRsp(msg.sequenceId, ForSides(msg.hiSelection, aid =>
            {
                StandInStreamer.NextProgram(aid);
                return Result.Ok;
            }));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.SetProgramReq(IRelayHiRemoteControl_2Slave sender, SetProgramReq msg)
        {
            var program = msg.endUserProgramId;
            sender.SendSetProgramRsp(msg.sequenceId, ForSides(msg.hiSelection, aid =>
            {
                if (program != EndUserProgramId.Mute && program != EndUserProgramId.Home && !StandInStreamer.IsFittedProgram(aid, program))
                {
                    return Result.RangeErr;
                }
                StandInStreamer.SetProgram(aid, program);
                return Result.Ok;
            }));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.SendBeepReq(IRelayHiRemoteControl_2Slave sender, SendBeepReq msg)
        {
            sender.SendSendBeepRsp(msg.sequenceId, ForSides(msg.hiSelection, aid =>
            {
                _device.SentBeeps.Add(aid.Fitting.Side == Side.Left ? HiSide.Left : HiSide.Right);
                return Result.Ok;
            }));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.BalanceIndexUpReq(IRelayHiRemoteControl_2Slave sender, BalanceIndexUpReq msg)
        {
            sender.SendBalanceIndexUpRsp(msg.sequenceId, SetBalance(_device.CrosBalance + 1, true));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.BalanceIndexDownReq(IRelayHiRemoteControl_2Slave sender, BalanceIndexDownReq msg)
        {
            sender.SendBalanceIndexDownRsp(msg.sequenceId, SetBalance(_device.CrosBalance - 1, true));
        }

        void IRelayHiRemoteControl_2SlaveCallbacks.SetBalanceIndexReq(IRelayHiRemoteControl_2Slave sender, SetBalanceIndexReq msg)
        {
            sender.SendSetBalanceIndexRsp(msg.sequenceId, SetBalance(msg.index, false));
        }

        private Result SetBalance(int index, bool clamp)
        {
            lock (_device.Sync)
            {
                if (clamp)
                {
                    index = Math.Clamp(index, FittingBlob.CrosBalanceMin, FittingBlob.CrosBalanceMax);
                }
                if (index < FittingBlob.CrosBalanceMin || index > FittingBlob.CrosBalanceMax)
                {
                    return Result.RangeErr;
                }
                _device.CrosBalance = (byte)index;
                return Result.Ok;
            }
        }
    }
}
