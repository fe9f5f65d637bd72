/*
 * Holds the stream descriptions returned by a stream query.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Stream
{
   public interface IStreamQueryDescription
   {
      #region Properties

      IEnumerable<IStreamDescription> StreamDescriptions { get; }

      #endregion
   }
}
