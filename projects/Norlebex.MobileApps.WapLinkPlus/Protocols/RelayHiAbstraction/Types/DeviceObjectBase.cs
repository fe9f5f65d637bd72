/*
 * Base for parsed device objects; RawBytes returns the same array passed to the constructor.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
   public class DeviceObjectBase : IDeviceObject
   {
      private readonly byte[] _rawBytes;

      public DeviceObjectBase(byte[] rawBytes)
      {
         _rawBytes = rawBytes;
      }

      public byte[] RawBytes
      {
         get { return _rawBytes; }
      }
   }
}
