namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.Model.Fitting;

    /// <summary>
    /// EndUserProgramId extension
    /// </summary>
    public static class EndUserProgramIdExtension
    {
        /// <summary>
        /// Converts from Serialization Data to Data transfer object
        /// </summary>
        /// <returns>DTO</returns>
        public static ProgramToggleId GetDataTransferObject(this ProgramId programId)
        {
            // Only the seventeen toggle identifiers map one to one; any other program id,
            // including one added to the serialization enum later, becomes None.
            switch (programId)
            {
                case ProgramId.ToggleProgram1:
                    return ProgramToggleId.ToggleProgram1;
                case ProgramId.ToggleProgram2:
                    return ProgramToggleId.ToggleProgram2;
                case ProgramId.ToggleProgram3:
                    return ProgramToggleId.ToggleProgram3;
                case ProgramId.ToggleProgram4:
                    return ProgramToggleId.ToggleProgram4;
                case ProgramId.ToggleProgram5:
                    return ProgramToggleId.ToggleProgram5;
                case ProgramId.ToggleProgram6:
                    return ProgramToggleId.ToggleProgram6;
                case ProgramId.ToggleProgram7:
                    return ProgramToggleId.ToggleProgram7;
                case ProgramId.ToggleProgram8:
                    return ProgramToggleId.ToggleProgram8;
                case ProgramId.ToggleProgram9:
                    return ProgramToggleId.ToggleProgram9;
                case ProgramId.ToggleProgram10:
                    return ProgramToggleId.ToggleProgram10;
                case ProgramId.ToggleProgram11:
                    return ProgramToggleId.ToggleProgram11;
                case ProgramId.ToggleProgram12:
                    return ProgramToggleId.ToggleProgram12;
                case ProgramId.ToggleProgram13:
                    return ProgramToggleId.ToggleProgram13;
                case ProgramId.ToggleProgram14:
                    return ProgramToggleId.ToggleProgram14;
                case ProgramId.ToggleProgram15:
                    return ProgramToggleId.ToggleProgram15;
                case ProgramId.ToggleProgram16:
                    return ProgramToggleId.ToggleProgram16;
                case ProgramId.ToggleProgram17:
                    return ProgramToggleId.ToggleProgram17;
                // None is returned for unmatched ids rather than throwing, so a caller must check
                // for None if it needs a real toggle position.
                default:
                    return ProgramToggleId.None;
            }
        }
    }
}
