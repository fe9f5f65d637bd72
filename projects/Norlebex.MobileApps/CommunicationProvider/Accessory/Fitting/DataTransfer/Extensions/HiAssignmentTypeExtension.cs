/*
 * Maps the serialization enum for hearing-instrument assignment onto the model enum by matching
 * names. Binaural, Incompatible, Cros and Unknown map one to one; any other value, including
 * undefined numeric values, becomes Monaural.
 */
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class HiAssignmentTypeExtension
    {
        public static HiAssignmentType GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType hiAssignmentType)
        {
            switch(hiAssignmentType)
            {
                case FittingSerialization.Data.Enums.HiAssignmentType.Binaural: return HiAssignmentType.Binaural;
                case FittingSerialization.Data.Enums.HiAssignmentType.Incompatible: return HiAssignmentType.Incompatible;
                case FittingSerialization.Data.Enums.HiAssignmentType.Cros: return HiAssignmentType.Cros;
                case FittingSerialization.Data.Enums.HiAssignmentType.Unknown: return HiAssignmentType.Unknown;
                default: return HiAssignmentType.Monaural;
            }
        }
    }
}
