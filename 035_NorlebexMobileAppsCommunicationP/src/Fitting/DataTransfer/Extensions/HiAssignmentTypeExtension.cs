using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class HiAssignmentTypeExtension
    {
        /// <summary>
        /// Maps the stored assignment type onto the model enum one case at a time, so the two
        /// enums' numeric values need not match.
        /// </summary>
        public static HiAssignmentType GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType hiAssignmentType)
        {
            switch(hiAssignmentType)
            {
                case FittingSerialization.Data.Enums.HiAssignmentType.Binaural: return HiAssignmentType.Binaural;
                case FittingSerialization.Data.Enums.HiAssignmentType.Bimodal: return HiAssignmentType.Bimodal;
                case FittingSerialization.Data.Enums.HiAssignmentType.RelayLeft: return HiAssignmentType.RelayLeft;
                case FittingSerialization.Data.Enums.HiAssignmentType.RelayRight: return HiAssignmentType.RelayRight;
                // Any value not listed, including values added to the stored enum later, becomes
                // Monaural instead of throwing.
                default: return HiAssignmentType.Monaural;
            }
        }
    }
}
