/*
 * Describes a feature that only reports whether its microphone can be muted. It shares
 * CanMicBeMuted with ICrosFeature but has no step values.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    public interface IMuteFeature : IHiFeature
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        bool CanMicBeMuted { get; }
        #endregion
    }
}
