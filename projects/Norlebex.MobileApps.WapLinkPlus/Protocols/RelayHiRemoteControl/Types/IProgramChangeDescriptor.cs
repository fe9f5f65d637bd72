namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
    using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;

    /// <summary>
    /// Program change descriptor.
    /// </summary>
    public interface IProgramChangeDescriptor
    {
        /// <summary>
        /// Gets action side of the event.
        /// </summary>
        HiActionSide ActionSide { get; }

        /// <summary>
        /// Gets program toggle ID
        /// </summary>
        EndUserProgramId ProgramToggleId { get; }
    }
}
