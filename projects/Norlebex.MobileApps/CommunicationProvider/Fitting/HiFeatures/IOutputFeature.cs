namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    /// <summary>
    /// Output (volume) step feature of a program.
    /// </summary>
    public interface IOutputFeature : IHiStepFeature
    {
    }
}
