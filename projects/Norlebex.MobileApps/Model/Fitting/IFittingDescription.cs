/*
 * Describes a fitting: the fitting software's name and version, its timestamp, the fitted sides
 * and the HI assignment type.
 */
using System;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.Fitting
{
    public interface IFittingDescription
    {
        string FittingSoftwareName { get; }

        Version FittingSoftwareVersion { get; }

        DateTime Timestamp { get; }

        Sides FittingSides { get; }

        HiAssignmentType HiAssignmentType { get; }
    }
}
