/*
 * Tracks a volume step for a relay-connected modifier and keeps it within the step range's minimum
 * and maximum. Increase and decrease requests compute a target step, clamp it, send it to the
 * relay, and only then store it and raise the update notification. The Declare methods write the
 * stored step by the same route but never contact the relay. A shared null instance, built by the
 * private constructor, is exposed through NullInstance.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
  public sealed class AbsoluteOutputModifier : ConnectedRelayModifierBase<IVolumeRelay>, IAbsoluteOutputModifierInternal
  {
    private readonly StepValueRange _stepValueRange;
    /// <summary>
    /// Created once in the static constructor, so every NullInstance caller receives the same
    /// object.
    /// </summary>
    private static readonly AbsoluteOutputModifier NullInstanceBackingValue;
    private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;

    static AbsoluteOutputModifier()
    {
      NullInstanceBackingValue = new AbsoluteOutputModifier();
    }

    private AbsoluteOutputModifier()
    {
      // Only the step range is set, so the action side descriptor stays null for the null
      // instance.
      _stepValueRange = ValueRanges.StepValueRange.NullInstance;
    }

    public AbsoluteOutputModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IVolumeRelay volumeRelay, StepValueRange stepValueRange)
      : base(volumeRelay)
    {
      _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
      _stepValueRange = Guard.ArgumentNotNull(stepValueRange, "stepValueRange");
    }

    public override void ResetState()
    {
      _stepValueRange.ResetState();
      // Notifies even if the reset left the step unchanged, unlike UpdateStepAndNotify.
      NotifyModifierUpdated();
    }

    public IStepValueRange StepValueRange
    {
      get
      {
        return _stepValueRange;
      }
    }

    public async Task IncreaseVolumeAsync(sbyte steps)
    {
      if (IsAvailable)
      {
        // The sum is an int and saturates on sbyte overflow, e.g. current 120 plus 20 gives 140,
        // which becomes 127 before being clamped to the maximum step.
        var nextStep = SafeCastToSByte(StepValueRange.CurrentStep + steps, sbyte.MaxValue);
        nextStep = GetValueConstrainedToRange(nextStep, StepValueRange.MinimumStep, StepValueRange.MaximumStep);

        // Nothing is sent when the clamped step equals the current step.
        await SetCurrentStepAsync(nextStep);
      }
    }

    public async Task DecreaseVolumeAsync(sbyte steps)
    {
      if (IsAvailable)
      {
        var nexStep = SafeCastToSByte(StepValueRange.CurrentStep - steps, sbyte.MinValue);
        nexStep = GetValueConstrainedToRange(nexStep, StepValueRange.MinimumStep, StepValueRange.MaximumStep);

        await SetCurrentStepAsync(nexStep);
      }
    }

    /// <summary>
    /// Does not check IsAvailable, so it can return true while IncreaseVolumeAsync would do
    /// nothing.
    /// </summary>
    public bool CanIncreaseVolume()
    {
      return StepValueRange.CurrentStep < StepValueRange.MaximumStep;
    }

    public bool CanDecreaseVolume()
    {
      return StepValueRange.CurrentStep > StepValueRange.MinimumStep;
    }

    public void DeclareCurrentStep(sbyte newStep)
    {
      // Updates the stored step without contacting the relay; an out-of-range step is clamped
      // rather than rejected.
      UpdateStepAndNotify(newStep);
    }

    public void DeclareIncreaseVolume(sbyte numberOfSteps)
    {
      var newStep = SafeCastToSByte(StepValueRange.CurrentStep + numberOfSteps, sbyte.MaxValue);
      UpdateStepAndNotify(newStep);
    }

    public void DeclareDecreaseVolume(sbyte numberOfSteps)
    {
      var newStep = SafeCastToSByte(StepValueRange.CurrentStep - numberOfSteps, sbyte.MinValue);
      UpdateStepAndNotify(newStep);
    }

    public static IAbsoluteOutputModifier NullInstance
    {
      get
      {
        return NullInstanceBackingValue;
      }
    }

    private async Task SetCurrentStepAsync(sbyte newStep)
    {
      if (_stepValueRange.CurrentStep != newStep)
      {
        try
        {
          await Relay.SetVolumeAsync(newStep, _actionSideDescriptor.ExecutionActionSide);
          // Runs only after the relay call completes, so a failed request leaves the stored step
          // and listeners unchanged.
          UpdateStepAndNotify(newStep);
        }
        catch (RelayException e)
        {
          // The exception is logged and swallowed, so awaiting callers see no error.
          LogService.Log(this, LogSeverity.Debug, "Error while sending SetVolume request: {0}", e);
        }
      }
    }

    private void UpdateStepAndNotify(sbyte newStep)
    {
      // The Declare methods reach this point without clamping first, so the clamp here keeps every
      // stored step in range.
      newStep = GetValueConstrainedToRange(
          newStep, _stepValueRange.MinimumStep, _stepValueRange.MaximumStep);
      if (_stepValueRange.CurrentStep != newStep)
      {
        _stepValueRange.CurrentStep = newStep;
        NotifyModifierUpdated();
      }
    }

    private static sbyte GetValueConstrainedToRange(sbyte value, int minValue, int maxValue)
    {
      if (value < minValue)
      {
        // The bounds are ints, so a bound outside the sbyte range falls back to that side's sbyte
        // limit, e.g. a minimum of -200 yields -128.
        return SafeCastToSByte(minValue, sbyte.MinValue);
      }

      if (value > maxValue)
      {
        return SafeCastToSByte(maxValue, sbyte.MaxValue);
      }

      return value;
    }

    // In order to avoid throwing a non-negligible amount of exceptions we do an additional check by catching the potential exception
    private static sbyte SafeCastToSByte(int intValue, sbyte defaultValue = 0)
    {
      try
      {
        return Convert.ToSByte(intValue);
      }
      catch (OverflowException)
      {
        // The default parameter is 0, but both callers in this class pass a limit that matches the
        // direction of the overflow.
        return defaultValue;
      }
    }
  }
}
