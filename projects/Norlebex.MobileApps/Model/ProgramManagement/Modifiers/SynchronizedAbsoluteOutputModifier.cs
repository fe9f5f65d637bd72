/*
 * Presents a left and a right output modifier as one volume control and drives both through a
 * single IVolumeRelay. IncreaseVolumeAsync and DecreaseVolumeAsync compute a target step for each
 * side from that side's current step and clamp it to sbyte and to that side's range. They then
 * send either one request for both sides or one request per side. Only after the relay accepts a
 * request are the side modifiers told the new step and a single update notification raised. The
 * Declare methods record changes reported from elsewhere on both sides without sending anything to
 * the relay.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class
        SynchronizedAbsoluteOutputModifier : ConnectedRelayModifierBase<IVolumeRelay>,
                                             IAbsoluteOutputModifierInternal,
                                             IAbsoluteOutputModifier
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
            // The combined modifier keeps no step range of its own; the real current, minimum and
            // maximum steps are read from the two side modifiers.
            _stepValueRange = ValueRanges.StepValueRange.NullInstance;
        }

        public override void ResetState()
        {
            // Each side resets itself first, then one notification follows for the combined
            // modifier.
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
            // True while at least one side is below its maximum, so the control stays usable when
            // only one side can still move.
            return _outputModifiers.Any(m=>m.StepValueRange.CurrentStep<m.StepValueRange.MaximumStep);
        }

        public bool CanDecreaseVolume()
        {
            return _outputModifiers.Any(m=>m.StepValueRange.CurrentStep>m.StepValueRange.MinimumStep);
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

        /// <summary>
        /// Example: left at 9 and right at 5, both with maximum 10, increased by 2 gives targets 11
        /// and 7. The 11 is clamped to 10, and because the targets differ, two separate requests
        /// are sent.
        /// </summary>
        private async Task ChangeVolume(sbyte steps, VolumeDirection volumeDirection)
        {
            if (IsAvailable)
            {
                sbyte newStepLeft;
                sbyte newStepRight;

                int currentStepLeft = _outputModifiers[Side.Left].StepValueRange.CurrentStep;
                int currentStepRight = _outputModifiers[Side.Right].StepValueRange.CurrentStep;

                // A direction other than Up or Down leaves both targets at 0 before the range
                // checks.
                newStepLeft = 0;
                newStepRight = 0;

                if (volumeDirection == VolumeDirection.Up)
                {
                    // The sum is computed as int, so 120 plus 10 gives 130. That overflows sbyte,
                    // SafeCastToSByte returns 127, and the range check below then lowers it to the
                    // side's maximum.
                    newStepLeft = SafeCastToSByte(currentStepLeft + steps, sbyte.MaxValue);
                    newStepRight = SafeCastToSByte(currentStepRight + steps, sbyte.MaxValue);
                }
                else if (volumeDirection == VolumeDirection.Down)
                {
                    newStepLeft = SafeCastToSByte(currentStepLeft - steps, sbyte.MinValue);
                    newStepRight = SafeCastToSByte(currentStepRight - steps, sbyte.MinValue);
                }

                ConstrainValueToRange(
                    ref newStepLeft,
                    _outputModifiers[Side.Left].StepValueRange.MinimumStep,
                    _outputModifiers[Side.Left].StepValueRange.MaximumStep);

                ConstrainValueToRange(
                    ref newStepRight,
                    _outputModifiers[Side.Right].StepValueRange.MinimumStep,
                    _outputModifiers[Side.Right].StepValueRange.MaximumStep);

                await SynchronizeVolumeChangeAsync(newStepLeft, newStepRight);
            }
        }

        private async Task SynchronizeVolumeChangeAsync(sbyte newStepLeft, sbyte newStepRight)
        {
            // A single Both request is sent only when the targets match and both sides are
            // available and actually change. Otherwise each side that is available and changes
            // gets its own request, and an unchanged or unavailable side gets none.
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
                await Relay.SetVolumeAsync(newStep, actionSide);
            }
            catch (RelayException relayException)
            {
                LogService.Log(
                    this,
                    LogSeverity.Warning,
                    "Error while sending SetVolumeAsync request: {0}",
                    relayException);

                // Returning here skips UpdateState, so after a failed relay call the side
                // modifiers keep their previous step.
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
            // A target equal to the side's current step counts as invalid, which suppresses
            // redundant requests.
            return _outputModifiers[side].IsAvailable && _outputModifiers[side].StepValueRange.CurrentStep!=newStep;
        }

        private static void ConstrainValueToRange(ref sbyte value, int minValue, int maxValue)
        {
            if (value < minValue)
            {
                // The bounds are int, so a bound outside the sbyte range falls back to
                // sbyte.MinValue or sbyte.MaxValue.
                value = SafeCastToSByte(minValue, sbyte.MinValue);
            }
            if (value > maxValue)
            {
                value = SafeCastToSByte(maxValue, sbyte.MaxValue);
            }
        }

        private static sbyte SafeCastToSByte(int intValue, sbyte defaultValue = 0)
        {
            try
            {
                // Convert.ToSByte throws OverflowException for values outside -128 to 127, and the
                // caller's default then replaces the result.
                return Convert.ToSByte(intValue);
            }
            catch (OverflowException)
            { return defaultValue; }
        }

        private void UpdateState(sbyte newStep, ActionSide actionSide)
        {
            // ToSide expands the action side into the sides it covers, so Both updates left and
            // right and a single side updates only that one. One notification follows the loop.
            foreach (Side side in actionSide.ToSide())
            {
                _outputModifiers[side].DeclareCurrentStep(newStep);
            }
            NotifyModifierUpdated();
        }

        private void UpdateStateWithRelativeIncrease(sbyte numberOfSteps, ActionSide actionSide)
        {
            foreach (Side side in actionSide.ToSide())
            {
                _outputModifiers[side].DeclareIncreaseVolume(numberOfSteps);
            }
            NotifyModifierUpdated();
        }

        private void UpdateStateWithRelativeDecrease(sbyte numberOfSteps, ActionSide actionSide)
        {
            foreach (Side side in actionSide.ToSide())
            {
                _outputModifiers[side].DeclareDecreaseVolume(numberOfSteps);
            }
            NotifyModifierUpdated();
        }
    }
}
