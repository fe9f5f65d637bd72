/*
 * Extends the step feature with CanMicBeMuted, so a CROS feature carries minimum, maximum, initial
 * and step-size values plus a mute flag.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    public interface ICrosFeature : IHiStepFeature
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        bool CanMicBeMuted { get; }
        #endregion
    }
}
