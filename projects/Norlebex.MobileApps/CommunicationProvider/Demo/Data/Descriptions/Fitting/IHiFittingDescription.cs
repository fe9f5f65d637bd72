/*
 * Describes one fitted device by side, type, version and private label, together with its global
 * features and its toggle and streaming programs. HiFittingDescription implements it and returns
 * empty sequences in place of unset lists.
 */
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting
{
   public interface IHiFittingDescription
   {
      #region Properties

      Side Side { get; }

      String HiType { get; }

      Version HiVersion { get; }

      PrivateLabel PrivateLabel { get; }

      IEnumerable<IHiFeature> GlobalHiFeatures { get; }

      IEnumerable<IToggleProgramDescription> TogglePrograms { get; }

      IEnumerable<IStreamingProgramDescription> StreamingPrograms { get; }

      #endregion
   }
}
