/*
 * Describes a fitting by the fitting software's name and version, the assignment type, an optional
 * master side and a sequence of IHiFittingDescription entries.
 */
using Norlebex.MobileApps.Model.Fitting;
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting
{
   public interface IFittingDescription
   {
      #region Properties

      string FittingSoftwareName { get; }

      Version FittingSoftwareVersion { get; }

      HiAssignmentType HiAssignmentType { get; }

      /// <summary>
      /// Nullable, so a fitting may leave the master side unset.
      /// </summary>
      Model.Common.Side? MasterSide { get; }

      IEnumerable<IHiFittingDescription> HiFittingDescriptions { get; }

      bool HasFittingData { get; }

      #endregion
   }
}
