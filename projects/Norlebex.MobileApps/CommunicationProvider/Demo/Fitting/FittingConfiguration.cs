/*
 * Immutable pair used as the demo fitting configuration: a HiAssignmentType value and an optional
 * master side. In the constructor the assignment type passes through Guard.ArgumentIsDefined. The
 * master side is stored without a check and may be null.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Fitting
{
    public sealed class FittingConfiguration : IFittingConfiguration
    {
        private readonly HiAssignmentType _hiAssignmentType;
        private readonly Side? _masterSide;

        public FittingConfiguration(HiAssignmentType hiAssignmentType, Side? masterSide)
        {
            _hiAssignmentType = Guard.ArgumentIsDefined(hiAssignmentType, "hiAssignmentType");
            _masterSide = masterSide;
        }

        public HiAssignmentType HiAssignmentType
        { 
            get { return _hiAssignmentType; }
        }

        public Side? MasterSide
        {
            get { return _masterSide; }
        }
    }
}
