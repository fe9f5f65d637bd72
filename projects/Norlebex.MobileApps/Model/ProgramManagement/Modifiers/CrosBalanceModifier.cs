/*
 * Keeps a microphone balance position as a step inside a step value range and pushes each change
 * to a relay as a byte. Every setter clamps the requested position to the range's minimum and
 * maximum steps and then shares one send path. That path calls the relay first and only on success
 * stores the position, updates the range's current step and notifies listeners. Availability also
 * needs the mic to be mutable and neither side muted, and callers report mute changes through
 * UpdateIsAnySideMuted.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class CrosBalanceModifier : ConnectedRelayModifierBase<ICrosBalanceRelay>, ICrosBalanceModifierInternal
    {
        /// <summary>
        /// Added to a display position to get the relay value, so position 0 is sent as 6 and -2 as
        /// 4.
        /// </summary>
        private const byte FeatureValueOffset = 6;
        private readonly ICrosBalanceRelay _crosBalanceRelay;
        private readonly StepValueRange _stepValueRange;
        private readonly bool _canMicBeMuted;

        private static readonly CrosBalanceModifier NullInstanceBackingValue;

        /// <summary>
        /// Last position the relay accepted, starting at the range's default step; used to skip
        /// resends and as the overflow fallback.
        /// </summary>
        private int _balancePosition;
        private bool _isAnySideMuted;

        static CrosBalanceModifier()
        {
            NullInstanceBackingValue = new CrosBalanceModifier();
        }

        /// <summary>
        /// Used only for NullInstance: the relay stays null and _canMicBeMuted stays false, so
        /// GetIsAvailable returns false.
        /// </summary>
        private CrosBalanceModifier()
        {
            _stepValueRange = ValueRanges.StepValueRange.NullInstance;
        }

        public CrosBalanceModifier(ICrosBalanceRelay crosBalanceRelay, StepValueRange stepValueRange, bool canMicBeMuted)
            : base(crosBalanceRelay)
        {
            _crosBalanceRelay = Guard.ArgumentNotNull(crosBalanceRelay, "crosBalanceRelay");
            _stepValueRange = Guard.ArgumentNotNull(stepValueRange, "stepValueRange");
            _canMicBeMuted = canMicBeMuted;
            _balancePosition = stepValueRange.DefaultStep;
            _isAnySideMuted = false;

            // Recomputes availability now that the mute flags have been set.
            UpdateIsAvailable();
        }

        protected override bool GetIsAvailable()
        {
            return base.GetIsAvailable() && _canMicBeMuted && !_isAnySideMuted;
        }

        /// <summary>
        /// Resets only the step range and then notifies listeners; the last sent position is left
        /// as it was.
        /// </summary>
        public override void ResetState()
        {
            _stepValueRange.ResetState();
            NotifyModifierUpdated();
        }

        public IStepValueRange StepValueRange { get { return _stepValueRange; } }

        public async Task SetBalancePositionAsync(int balancePosition)
        {
            if (IsAvailable)
            {
                var newBalancePosition = GetValueConstrainedToRange(balancePosition, StepValueRange.MinimumStep, StepValueRange.MaximumStep);
                await SetCurrentBalancePositionAsync(newBalancePosition);
            }
        }

        public async Task ShiftBalanceToHiSideAsync(int steps)
        {
            if (IsAvailable)
            {
                // A negative steps value moves the other way, and the sum is clamped, so current
                // step 2 with maximum 3 and steps 5 gives 3.
                var newBalancePosition = GetValueConstrainedToRange(StepValueRange.CurrentStep + steps, StepValueRange.MinimumStep, StepValueRange.MaximumStep);
                await SetCurrentBalancePositionAsync(newBalancePosition);
            }
        }

        public async Task ShiftBalanceToCrosSideAsync(int steps)
        {
            if (IsAvailable)
            {
                var newBalancePosition = GetValueConstrainedToRange(StepValueRange.CurrentStep - steps, StepValueRange.MinimumStep, StepValueRange.MaximumStep);
                await SetCurrentBalancePositionAsync(newBalancePosition);
            }
        }

        public bool CanShiftBalanceToHiSide()
        {
            return IsAvailable && StepValueRange.CurrentStep < StepValueRange.MaximumStep;
        }

        public bool CanShiftBalanceToCrosSide()
        {
            return IsAvailable && StepValueRange.CurrentStep > StepValueRange.MinimumStep;
        }

        /// <summary>
        /// Like SetBalancePositionAsync, but the position is sent even when it equals the last sent
        /// one.
        /// </summary>
        public async Task ForceSetBalancePositionAsync(int balancePosition)
        {
            if (IsAvailable)
            {
                var newBalancePosition = GetValueConstrainedToRange(balancePosition, StepValueRange.MinimumStep, StepValueRange.MaximumStep);
                await SetCurrentBalancePositionAsync(newBalancePosition, true);
            }
        }

        public void UpdateIsAnySideMuted(bool isAnySideMuted)
        {
            // Muting either side makes the modifier unavailable until this is called again with
            // false.
            _isAnySideMuted = isAnySideMuted;
            UpdateIsAvailable();
        }

        public bool CanMicBeMuted { get { return _canMicBeMuted; } }

        public static ICrosBalanceModifier NullInstance
        {
            get
            {
                return NullInstanceBackingValue;
            }
        }

        private async Task SetCurrentBalancePositionAsync(int balancePosition, bool forceChange = false)
        {
            // Compares against the last sent position, not the range's current step, so repeated
            // equal requests send nothing unless forced.
            if (forceChange || _balancePosition != balancePosition)
            {
                try
                {
                    await _crosBalanceRelay.SetBalancePositionAsync(ConvertToFeatureValue(balancePosition));
                    // Runs only after the relay call completes, so a RelayException leaves the
                    // position and step unchanged; the error is only logged.
                    _balancePosition = balancePosition;
                    UpdateStepAndNotify(balancePosition);
                }
                catch (RelayException e)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while sending SetBalancePosition request: {0}", e);
                }
            }
        }

        private byte ConvertToFeatureValue(int displayValue)
        {
            return SafeCastToByte(displayValue + FeatureValueOffset);
        }

        private void UpdateStepAndNotify(int newStep)
        {
            // The value is clamped again here, and listeners are notified only when the stored
            // step really changes.
            newStep = GetValueConstrainedToRange(newStep, _stepValueRange.MinimumStep, _stepValueRange.MaximumStep);

            if (_stepValueRange.CurrentStep != newStep)
            {
                _stepValueRange.CurrentStep = newStep;
                NotifyModifierUpdated();
            }
        }

        private static int GetValueConstrainedToRange(int value, int minValue, int maxValue)
        {
            if (value < minValue) return minValue;
            if (value > maxValue) return maxValue;
            return value;
        }

        private byte SafeCastToByte(int intValue)
        {
            try
            {
                // Throws OverflowException for values below 0 or above 255, so a position of -7
                // (sum -1) cannot be converted.
                return Convert.ToByte(intValue);
            }
            catch (OverflowException)
            {
                // Falls back to the last accepted position; this cast is not range checked.
                return (byte)(_balancePosition + FeatureValueOffset);
            }
        }
    }
}
