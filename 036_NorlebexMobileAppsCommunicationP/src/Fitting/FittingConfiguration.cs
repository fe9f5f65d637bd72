/*
 * Immutable pair of the assignment type and an optional master side, returned by the fitting
 * configuration conversion.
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
            // The assignment type is checked through Guard before being kept; the master side may
            // be null.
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
