/*
 * Immutable pair of assignment type and optional master side. The constructor checks the
 * assignment type through Guard.ArgumentIsDefined and stores it; the master side is stored without
 * a check, and null is allowed.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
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
