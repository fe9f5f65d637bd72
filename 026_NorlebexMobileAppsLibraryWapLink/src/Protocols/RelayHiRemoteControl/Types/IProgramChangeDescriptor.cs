using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
    /// <summary>
    /// Specifies how a program change is decribed.
    /// </summary>
    public interface IProgramChangeDescriptor
    {
        /// <summary>
        /// Gets the hearing instrument side the program is requested to.
        /// </summary>
        /// <value>The hearing instrument side.</value>
        HiActionSide ActionSide { get; }

        /// <summary>
        /// Gets the program id the remote control has currently toggled to.
        /// </summary>
        /// <value>The program id.</value>
        EndUserProgramId ProgramToggleId { get; }
    }
}
