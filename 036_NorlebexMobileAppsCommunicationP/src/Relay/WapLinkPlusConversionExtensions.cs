/*
 * Converts side values between the protocol's HiActionSide and the model's Sides and ActionSide
 * enums. The two methods are not inverses of each other: they use different model enums and treat
 * unmapped input differently.
 */
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Model.Common;
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay
{
    public static class WapLinkPlusConversionExtensions
    {
        public static Sides ToSides(this HiActionSide actionSide)
        {
            // An unmapped protocol side gives Sides.None instead of throwing.
            switch (actionSide)
            {
                case HiActionSide.LeftDevice:
                    return Sides.Left;
                case HiActionSide.RightDevice:
                    return Sides.Right;
                case HiActionSide.BothDevices:
                    return Sides.Both;
                default:
                    return Sides.None;
            }
        }

        public static HiActionSide ToHiActionSide(this ActionSide actionSide)
        {
            // ActionSide.Active maps to BothDevices, so an Active action targets both devices. Any
            // value without a case here throws ArgumentOutOfRangeException naming actionSide.
            switch (actionSide)
            {
                case ActionSide.Left:
                    return HiActionSide.LeftDevice;
                case ActionSide.Right:
                    return HiActionSide.RightDevice;
                case ActionSide.Active:
                    return HiActionSide.BothDevices;
                default:
                    throw new ArgumentOutOfRangeException("actionSide");
            }
        }
    }
}
