/*
 * Describes an accessory's configuration for demo data. It covers a configurable flag, a
 * predefined dial number, alert mode, voice alert level and language, caller-id and button-lock
 * flags, and the button bindings for dialing and in-call functions.
 */
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication
{
   public interface IAccessoryConfigurationDescription
   {
      #region Properties

      bool IsConfigurable { get; }

      string PredefinedDialNumber { get; }

      AlertMode AlertMode { get; }

      VoiceAlertLevel VoiceAlertLevel { get; }

      VoiceAlertLanguage VoiceAlertLanguage { get; }

      bool IsCallerIdEnabled { get; }

      bool AreButtonsLocked { get; }

      IEnumerable<IDialingFunctionDescription> DialingFunctions { get; }

      IEnumerable<IDuringCallFunctionDescription> DuringCallFunctions { get; }

      #endregion
   }
}
