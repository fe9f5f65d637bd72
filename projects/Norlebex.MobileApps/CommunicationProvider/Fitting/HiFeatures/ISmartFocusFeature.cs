namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    /// <summary>
    /// Smart-focus step feature of a program.
    /// </summary>
    public interface ISmartFocusFeature : IHiStepFeature
    {
    }
}
