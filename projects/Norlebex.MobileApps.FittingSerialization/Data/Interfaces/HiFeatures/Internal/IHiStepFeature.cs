/*
 * Feature set in integer steps between a minimum and a maximum, with a starting step and a step
 * size.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal
{
    public interface IHiStepFeature : IHiFeature
    {
        int MinStep { get; }
        int MaxStep { get; }
        int InitialStep { get; }
        int StepSize { get; }
    }
}
