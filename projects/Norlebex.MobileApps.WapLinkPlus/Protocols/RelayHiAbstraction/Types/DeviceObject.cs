/*
 * Immutable description of a device object, holding its name, numeric id and size in bytes, all
 * set once in the constructor. Unlike the other types here, it does not derive from
 * DeviceObjectBase.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
   public sealed class DeviceObject
   {
      private readonly string _name;
      private readonly ushort _objectId;
      private readonly int _sizeInBytes;

      public DeviceObject(string name, ushort objectId, int sizeInBytes)
      {
         _name = name;
         _objectId = objectId;
         _sizeInBytes = sizeInBytes;
      }

      public string Name
      {
         get { return _name; }
      }

      public ushort ObjectId
      {
         get { return _objectId; }
      }

      public int SizeInBytes
      {
         get { return _sizeInBytes; }
      }
   }
}
