/*
 * Translates the serialized program identifier into the toggle-position identifier used by the
 * data-transfer objects, using one switch as a fixed one-to-one table. Auto goes to the first
 * toggle slot and each ManualNN value goes to slot NN+1, so the manual programs fill slots 2 to
 * 17. Any value without a case, including an integer cast to the enum that matches no named
 * member, yields None instead of throwing.
 */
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
            // The switch compares the enum's underlying value, so a cast integer that matches no
            // case falls through to the default branch.
            switch (programId)
            {
                // Auto takes slot 1, which shifts every manual program up by one; for example
                // Manual05 maps to ToggleProgram6 and Manual16 maps to ToggleProgram17.
                case ProgramId.Auto:
                    return ProgramToggleId.ToggleProgram1;
                case ProgramId.Manual01:
                    return ProgramToggleId.ToggleProgram2;
                case ProgramId.Manual02:
                    return ProgramToggleId.ToggleProgram3;
                case ProgramId.Manual03:
                    return ProgramToggleId.ToggleProgram4;
                case ProgramId.Manual04:
                    return ProgramToggleId.ToggleProgram5;
                case ProgramId.Manual05:
                    return ProgramToggleId.ToggleProgram6;
                case ProgramId.Manual06:
                    return ProgramToggleId.ToggleProgram7;
                case ProgramId.Manual07:
                    return ProgramToggleId.ToggleProgram8;
                case ProgramId.Manual08:
                    return ProgramToggleId.ToggleProgram9;
                case ProgramId.Manual09:
                    return ProgramToggleId.ToggleProgram10;
                case ProgramId.Manual10:
                    return ProgramToggleId.ToggleProgram11;
                case ProgramId.Manual11:
                    return ProgramToggleId.ToggleProgram12;
                case ProgramId.Manual12:
                    return ProgramToggleId.ToggleProgram13;
                case ProgramId.Manual13:
                    return ProgramToggleId.ToggleProgram14;
                case ProgramId.Manual14:
                    return ProgramToggleId.ToggleProgram15;
                case ProgramId.Manual15:
                    return ProgramToggleId.ToggleProgram16;
                case ProgramId.Manual16:
                    return ProgramToggleId.ToggleProgram17;
                // None is returned instead of an exception, so callers have to treat None as an
                // unmapped program.
                default:
                    return ProgramToggleId.None;
            }
        }
    }
}
