/*
 * Maps each serialized zoom position to the model's zoom position of the same name, with
 * ZSinglemic becoming ZSingleMic.
 */
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class ZoomPositionExtension
    {
        public static Model.Fitting.ZoomPosition GetDataTransferObject(this ZoomPosition zoomPosition)
        {
            switch (zoomPosition)
            {
                case ZoomPosition.ZDifferent:
                    return Model.Fitting.ZoomPosition.ZDifferent;
                case ZoomPosition.ZFull:
                    return Model.Fitting.ZoomPosition.ZFull;
                case ZoomPosition.ZMedium:
                    return Model.Fitting.ZoomPosition.ZMedium;
                case ZoomPosition.ZNarrow:
                    return Model.Fitting.ZoomPosition.ZNarrow;
                case ZoomPosition.ZSinglemic:
                    return Model.Fitting.ZoomPosition.ZSingleMic;
                case ZoomPosition.ZSpeech:
                    return Model.Fitting.ZoomPosition.ZSpeech;
                // Values without a case, including any serialized member added later, become Hide
                // rather than throwing, so an unknown zoom setting reaches the model as Hide.
                default:
                    return Model.Fitting.ZoomPosition.Hide;
            }
        }
    }
}
