/*
 * Integer step range with minimum, maximum, default and current step, a step size in dB, and a
 * validity flag.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges
{
    public interface IStepValueRange
    {
        bool IsValid { get; }

        int MinimumStep { get; }

        int MaximumStep { get; }

        int DefaultStep { get; }

        int StepSizeInDb { get; }

        int CurrentStep { get; }
    }
}
