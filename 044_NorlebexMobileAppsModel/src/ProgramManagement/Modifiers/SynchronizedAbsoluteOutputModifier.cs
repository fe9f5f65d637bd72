/*
 * Combines a left and a right absolute output modifier into one that changes volume on both sides
 * through a volume relay. A volume change reads each side's current step and adds or subtracts the
 * requested steps. It clamps each result to that side's own range, then sends one request for both
 * sides when the two targets match and both sides can change, otherwise a request per side. After
 * a relay call succeeds, the new step is declared to the side modifiers and an update is notified.
 * The Declare methods update the side modifiers without any relay call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class SynchronizedAbsoluteOutputModifier : ConnectedRelayModifierBase<IVolumeRelay>, IAbsoluteOutputModifierInternal
    {
        private readonly StepValueRange _stepValueRange;
        private readonly ISideCollection<IAbsoluteOutputModifierInternal> _outputModifiers;

        public SynchronizedAbsoluteOutputModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IVolumeRelay volumeRelay,
            IAbsoluteOutputModifierInternal leftOutputModifier, 
            IAbsoluteOutputModifierInternal rightOutputModifier) : base(volumeRelay)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(leftOutputModifier, "leftOutputModifier");
            Guard.ArgumentNotNull(rightOutputModifier, "rightOutputModifier");

            _outputModifiers = new SideCollection<IAbsoluteOutputModifierInternal>(leftOutputModifier, rightOutputModifier);
            // The combined range is the null instance rather than one built from the two sides, so
            // per-side limits must be read from _outputModifiers, as CanIncreaseVolume and
            // ChangeVolume do.
            _stepValueRange = ValueRanges.StepValueRange.NullInstance;
        }

        public override void ResetState()
        {
            _outputModifiers[Side.Left].ResetState();
            _outputModifiers[Side.Right].ResetState();

            NotifyModifierUpdated();
        }

        public IStepValueRange StepValueRange => _stepValueRange;

        public async Task IncreaseVolumeAsync(sbyte steps)
        {
            await ChangeVolume(steps, VolumeDirection.Up);
        }

        public async Task DecreaseVolumeAsync(sbyte steps)
        {
            await ChangeVolume(steps, VolumeDirection.Down);
        }

        public bool CanIncreaseVolume()
        {
            // True when at least one side is below its maximum, so increasing stays possible while
            // the other side is at its limit; ChangeVolume then clamps that side so it does not
            // move.
            return _outputModifiers.Any(m => m.StepValueRange.CurrentStep < m.StepValueRange.MaximumStep);
        }

        public bool CanDecreaseVolume()
        {
            return _outputModifiers.Any(m => m.StepValueRange.CurrentStep > m.StepValueRange.MinimumStep);
        }

        public void DeclareCurrentStep(sbyte newStep)
        {
            UpdateState(newStep, ActionSide.Both);
        }

        public void DeclareIncreaseVolume(sbyte numberOfSteps)
        {
            UpdateStateWithRelativeIncrease(numberOfSteps, ActionSide.Both);
        }

        public void DeclareDecreaseVolume(sbyte numberOfSteps)
        {
            UpdateStateWithRelativeDecrease(numberOfSteps, ActionSide.Both);
        }

        private async Task ChangeVolume(sbyte steps, VolumeDirection volumeDirection)
        {
            // When unavailable, the call completes without a relay request or state change.
            if (IsAvailable)
            {
                var leftCurrentStep = _outputModifiers[Side.Left].StepValueRange.CurrentStep;
                var rightCurrentStep = _outputModifiers[Side.Right].StepValueRange.CurrentStep;

                sbyte leftNewStep = 0, rightNewStep = 0;
                if (volumeDirection == VolumeDirection.Up)
                {
                    // The sum is an int; for example 120 plus 10 gives 130, which does not fit
                    // sbyte, so SafeCastToSByte returns 127 and the clamp below brings it to the
                    // side's maximum.
                    leftNewStep = SafeCastToSByte(leftCurrentStep + steps, SByte.MaxValue);
                    rightNewStep = SafeCastToSByte(rightCurrentStep + steps, SByte.MaxValue);
                }
                else if (volumeDirection == VolumeDirection.Down)
                {
                    leftNewStep = SafeCastToSByte(leftCurrentStep - steps, SByte.MinValue);
                    rightNewStep = SafeCastToSByte(rightCurrentStep - steps, SByte.MinValue);
                }

                // Each side is clamped to its own range: with left maximum 10 and right maximum
                // 12, raising both from 9 by 2 gives left 10 and right 11, which differ and go as
                // separate per-side requests.
                ConstrainValueToRange(ref leftNewStep,
                    _outputModifiers[Side.Left].StepValueRange.MinimumStep,
                    _outputModifiers[Side.Left].StepValueRange.MaximumStep);
                ConstrainValueToRange(ref rightNewStep,
                    _outputModifiers[Side.Right].StepValueRange.MinimumStep,
                    _outputModifiers[Side.Right].StepValueRange.MaximumStep);

                await SynchronizeVolumeChangeAsync(leftNewStep, rightNewStep);
            }
        }

        private async Task SynchronizeVolumeChangeAsync(sbyte newStepLeft, sbyte newStepRight)
        {
            // A single Both request goes out only when the targets are equal and each side is
            // available and would actually change; otherwise each side that would change gets its
            // own request, and the others are skipped.
            if (IsBinauralAdjustmentValid(newStepLeft, newStepRight))
            {
                await SetCurrentStepAsync(newStepLeft, ActionSide.Both);
            }
            else
            {
                if (IsVolumeChangeValid(newStepLeft, Side.Left))
                {
                    await SetCurrentStepAsync(newStepLeft, ActionSide.Left);
                }
                
                if (IsVolumeChangeValid(newStepRight, Side.Right))
                {
                    await SetCurrentStepAsync(newStepRight, ActionSide.Right);
                }
            }
        }

        private async Task SetCurrentStepAsync(sbyte newStep, ActionSide actionSide)
        {
            try
            {
                // On RelayException the error is logged and the side modifiers keep their old
                // steps; other exceptions reach the caller.
                await Relay.SetVolumeAsync(newStep, actionSide);
            }
            catch (RelayException ex)
            {
                LogService.Log(this, LogSeverity.Error,
                    "Error while sending SetVolumeAsync request: {0}", ex);
                return;
            }

            UpdateState(newStep, actionSide);
        }

        private bool IsBinauralAdjustmentValid(sbyte newStepLeft, sbyte newStepRight)
        {
            return newStepLeft == newStepRight && IsVolumeChangeValid(newStepLeft, Side.Left) && IsVolumeChangeValid(newStepRight, Side.Right);
        }

        private bool IsVolumeChangeValid(sbyte newStep, Side side)
        {
            // A side already at the target counts as invalid, so no redundant request is sent.
            return _outputModifiers[side].IsAvailable && _outputModifiers[side].StepValueRange.CurrentStep != newStep;
        }

        /// <summary>
        /// Min is applied before max, so if min exceeds max the value ends at max.
        /// </summary>
        private static void ConstrainValueToRange(ref sbyte value, int minValue, int maxValue)
        {
            if (value < minValue)
            {
                // Bounds are ints; one outside sbyte range falls back to the sbyte extreme in the
                // same direction.
                value = SafeCastToSByte(minValue, SByte.MinValue);
            }

            if (value > maxValue)
            {
                value = SafeCastToSByte(maxValue, SByte.MaxValue);
            }
        }

        /// <summary>
        /// Convert.ToSByte throws OverflowException outside -128..127; this returns defaultValue
        /// instead, so callers pass the saturation value for their direction.
        /// </summary>
        private static sbyte SafeCastToSByte(int intValue, sbyte defaultValue = 0)
        {
            try
            {
                return Convert.ToSByte(intValue);
            }
            catch (OverflowException)
            {
                return defaultValue;
            }
        }

        private void UpdateState(sbyte newStep, ActionSide actionSide)
        {
            // ToSide expands the action side into the sides to update, and one notification
            // follows after all of them are declared.
            foreach (var side in actionSide.ToSide())
            {
                _outputModifiers[side].DeclareCurrentStep(newStep);
            }

            NotifyModifierUpdated();
        }

        private void UpdateStateWithRelativeIncrease(sbyte numberOfSteps, ActionSide actionSide)
        {
            foreach (var side in actionSide.ToSide())
            {
                _outputModifiers[side].DeclareIncreaseVolume(numberOfSteps);
            }

            NotifyModifierUpdated();
        }

        private void UpdateStateWithRelativeDecrease(sbyte numberOfSteps, ActionSide actionSide)
        {
            foreach (var side in actionSide.ToSide())
            {
                _outputModifiers[side].DeclareDecreaseVolume(numberOfSteps);
            }

            NotifyModifierUpdated();
        }
    }
}
