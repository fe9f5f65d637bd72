/*
 * Base contract extended by the step, enum and mute feature interfaces. Its only member is the
 * HiFeatureConstraints value attached to the feature.
 */
using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    public interface IHiFeature
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        HiFeatureConstraints HiFeatureConstraints { get; }
        #endregion
    }
}
