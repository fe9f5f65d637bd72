/*
 * Immutable device object carrying one automat index byte next to the raw bytes it was parsed
 * from.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
   public sealed class AutomatIndexObject : DeviceObjectBase
   {
      private readonly byte _automatIndex;

      public AutomatIndexObject(byte automatIndex, byte[] rawBytes)
         : base(rawBytes)
      {
         _automatIndex = automatIndex;
      }

      public byte AutomatIndex
      {
         get { return _automatIndex; }
      }
   }
}
