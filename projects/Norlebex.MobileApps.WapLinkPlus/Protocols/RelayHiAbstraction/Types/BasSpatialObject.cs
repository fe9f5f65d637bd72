/*
 * Immutable device object pairing one converted BasSpatial value with the raw bytes it was parsed
 * from.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
   public sealed class BasSpatialObject : DeviceObjectBase
   {
      private readonly BasSpatial _basSpatial;

      public BasSpatialObject(BasSpatial basSpatial, byte[] rawBytes)
         : base(rawBytes)
      {
         _basSpatial = basSpatial;
      }

      public BasSpatial BasSpatial
      {
         get { return _basSpatial; }
      }
   }
}
