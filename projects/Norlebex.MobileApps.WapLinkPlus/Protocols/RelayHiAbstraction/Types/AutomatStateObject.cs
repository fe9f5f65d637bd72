/*
 * Holds a converted automat state, its active classes, class proportions and exclusive trigger,
 * plus the raw reply bytes, all fixed at construction.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
   public sealed class AutomatStateObject : DeviceObjectBase
   {
      private readonly AutomatState _automatState;
      private readonly byte[] _activeClasses;
      private readonly ushort[] _classProportions;
      private readonly ExclusiveTrigger _exclusiveTrigger;

      public AutomatStateObject(
         AutomatState automatState,
         byte[] activeClasses,
         ushort[] classProportions,
         ExclusiveTrigger exclusiveTrigger,
         byte[] rawBytes) : base(rawBytes)
      {
         _automatState = automatState;
         // The arrays are stored by reference, so ActiveClasses and ClassProportions return the
         // caller's own arrays, and later changes to those arrays show through.
         _activeClasses = activeClasses;
         _classProportions = classProportions;
         _exclusiveTrigger = exclusiveTrigger;
      }

      public AutomatState AutomatState
      {
         get { return _automatState; }
      }

      public byte[] ActiveClasses
      {
         get { return _activeClasses; }
      }

      public ushort[] ClassProportions
      {
         get { return _classProportions; }
      }

      public ExclusiveTrigger ExclusiveTrigger
      {
         get { return _exclusiveTrigger; }
      }
   }
}
