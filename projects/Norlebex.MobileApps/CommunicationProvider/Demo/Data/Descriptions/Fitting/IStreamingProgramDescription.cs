/*
 * Describes a streaming program by its access type and the sequence of IHiFeature entries attached
 * to it.
 */
using Norlebex.MobileApps.Model.Fitting;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting
{
   public interface IStreamingProgramDescription
   {
      #region Properties

      StreamingProgramAccessType StreamingProgramAccessType { get; }

      IEnumerable<IHiFeature> HiFeatures { get; }

      #endregion
   }
}
