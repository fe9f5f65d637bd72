/*
 * Maps the serialized Side to the model's Side and throws ArgumentException for any value other
 * than Right or Left, so an unknown side is never silently turned into one of them.
 */
using System;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class SideExtension
    {
        public static Model.Common.Side GetDataTransferObject(this Side side)
        {
            switch(side)
            {
                case Side.Right:
                    return Model.Common.Side.Right;
                case Side.Left:
                    return Model.Common.Side.Left;
                default:
                    throw new ArgumentException("Unknown value for Side");
            }
        }
    }
}
