/*
 * Describes a feature set in integer steps between MinStep and MaxStep, starting at InitialStep
 * and moving by StepSize. The interface does not check these values against each other.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    public interface IHiStepFeature : IHiFeature
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        int MinStep { get; }


        int MaxStep { get; }


        int InitialStep { get; }


        int StepSize { get; }
        #endregion
    }
}
