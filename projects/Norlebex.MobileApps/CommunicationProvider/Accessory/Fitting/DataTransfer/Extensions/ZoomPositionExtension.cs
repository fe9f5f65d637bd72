/*
 * Converts a serialized zoom position to the model enum through one stateless extension; the model
 * only has numbered positions, so what each number means rests solely on this switch.
 */
using Data = Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Maps serialized zoom positions 1 to 6 (Auto to Neutral) onto the model's ZoomPosition.
    /// </summary>
    public static class ZoomPositionExtension
    {
        public static ZoomPosition GetDataTransferObject(this Data.Enums.ZoomPosition zoomPosition)
        {
            switch(zoomPosition)
            {
                case Data.Enums.ZoomPosition.Auto:
                    return ZoomPosition.Position1;
                case Data.Enums.ZoomPosition.Left:
                    return ZoomPosition.Position2;
                case Data.Enums.ZoomPosition.Right:
                    return ZoomPosition.Position3;
                case Data.Enums.ZoomPosition.Front:
                    return ZoomPosition.Position4;
                case Data.Enums.ZoomPosition.Back:
                    return ZoomPosition.Position5;
                case Data.Enums.ZoomPosition.Neutral:
                    return ZoomPosition.Position6;
                // Any other value, including a number that names no serialized member, yields
                // Undefined instead of throwing, unlike the Side mapping.
                default:
                    return ZoomPosition.Undefined;
            }
        }
    }
}
