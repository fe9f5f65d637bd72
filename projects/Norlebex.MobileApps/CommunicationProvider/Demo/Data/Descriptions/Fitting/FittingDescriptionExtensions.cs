/*
 * Builds a demo FittingConfiguration from a fitting description's HiAssignmentType and MasterSide,
 * so the check that constructor makes on the assignment type applies here as well. A null
 * description throws NullReferenceException at the member access.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting
{
    public static class FittingDescriptionExtensions
    {
        public static IFittingConfiguration ExtractFittingConfiguration(this IFittingDescription fittingDescription)
        {
            return new FittingConfiguration(fittingDescription.HiAssignmentType, fittingDescription.MasterSide);
        }
    }
}
