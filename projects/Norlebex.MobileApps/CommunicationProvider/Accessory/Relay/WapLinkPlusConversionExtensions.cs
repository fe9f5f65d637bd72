/*
 * Converts hearing-instrument action sides between the protocol and model enums, treating unknown
 * input differently in each direction.
 */
using System;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay
{
  public static class WapLinkPlusConversionExtensions
  {
    public static Sides ToSides(this HiActionSide actionSide)
    {
      switch (actionSide)
      {
        case HiActionSide.Left:
          return Sides.Left;

        case HiActionSide.Right:
          return Sides.Right;

        case HiActionSide.Both:
          // Both becomes a combined flags value, so callers should test for each side bitwise
          // rather than compare for equality.
          return Sides.Left | Sides.Right;

        default:
          // Unlisted sides map to None rather than throwing.
          return Sides.None;
      }
    }

    public static HiActionSide ToHiActionSide(this ActionSide actionSide)
    {
      switch (actionSide)
      {
        case ActionSide.Left:
          return HiActionSide.Left;

        case ActionSide.Right:
          return HiActionSide.Right;

        case ActionSide.Both:
          return HiActionSide.Both;

        default:
          // The reverse direction throws on any unlisted side.
          throw new ArgumentOutOfRangeException("actionSide");
      }
    }
  }
}
