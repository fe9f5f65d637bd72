/*
 * Pairs a dialing function with the streamer button it is bound to; the accessory configuration
 * description exposes a sequence of these.
 */
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication
{
   public interface IDialingFunctionDescription
   {
      #region Properties

      DialingFunction DialingFunction { get; }

      StreamerButton StreamerButton { get; }

      #endregion
   }
}
