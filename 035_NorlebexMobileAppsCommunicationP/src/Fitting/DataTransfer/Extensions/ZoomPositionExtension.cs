using Data = Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    /// <summary>
    /// Maps serialized zoom positions 1 to 6 onto the model's ZoomPosition.
    /// </summary>
    public static class ZoomPositionExtension
    {
        public static ZoomPosition GetDataTransferObject(this Data.Enums.ZoomPosition zoomPosition)
        {
            switch(zoomPosition)
            {
                case Data.Enums.ZoomPosition.Position1:
                    return ZoomPosition.Position1;
                case Data.Enums.ZoomPosition.Position2:
                    return ZoomPosition.Position2;
                case Data.Enums.ZoomPosition.Position3:
                    return ZoomPosition.Position3;
                case Data.Enums.ZoomPosition.Position4:
                    return ZoomPosition.Position4;
                case Data.Enums.ZoomPosition.Position5:
                    return ZoomPosition.Position5;
                case Data.Enums.ZoomPosition.Position6:
                    return ZoomPosition.Position6;
                // Any other value, including out-of-range ones, becomes Undefined instead of an
                // exception.
                default:
                    return ZoomPosition.Undefined;
            }
        }
    }
}
