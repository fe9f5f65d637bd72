using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
   /// <summary>
   /// Reads hearing-aid objects through the accessory protocol, batching the ids so each request
   /// stays within the accessory's size limits.
   /// </summary>
   public interface IRelayHiAbstractionMasterWrapper
   {
      /// <summary>
      ///    Sends or gets an array of objects to/from the accessory.
      /// </summary>
      /// <param name="hiActionSide">Action side of HI to read or write the values.</param>
      /// <param name="objectIds">Device objects to read or write.</param>
      Task<IEnumerable<IDeviceObjectGroup>> GetObjectsAsync(HiActionSide hiActionSide, IEnumerable<ObjectId> objectIds);
   }
}
