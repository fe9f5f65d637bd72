/*
 * Converts the serialized side enum to the model's side; only Left and Right are accepted, and any
 * other value throws ArgumentException instead of falling back to a default.
 */
using System;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class SideExtension
    {
        public static Model.Common.Side GetDataTransferObject(this Side side)
        {
            switch (side)
            {
                case Side.Left:
                    return Model.Common.Side.Left;
                case Side.Right:
                    return Model.Common.Side.Right;
            }

            throw new ArgumentException("Unknown value for Side");
        }
    }
}
