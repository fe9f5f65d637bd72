/*
 * Pairs a during-call function with its streamer button; the accessory configuration description
 * lists these in its during-call functions.
 */
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication
{
   public interface IDuringCallFunctionDescription
   {
      #region Properties

      DuringCallFunction DuringCallFunction { get; }

      StreamerButton StreamerButton { get; }

      #endregion
   }
}
