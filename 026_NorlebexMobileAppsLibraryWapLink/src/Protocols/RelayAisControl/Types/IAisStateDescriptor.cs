namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Specifies the state of an ais.
    /// </summary>
    public interface IAisStateDescriptor
    {
        /// <summary>
        /// Gets the identifier of an ais.
        /// </summary>
        /// <value>The identifier of an ais.</value>
        byte Id { get; }

        /// <summary>
        /// Gets the current state of the ais.
        /// </summary>
        /// <value>The current state.</value>
        AisState State { get; }

        /// <summary>
        /// Gets the first state change of the current state change.
        /// Additional state change (FIRST| LAST) bit changes can occur if the
        /// BlueSoleil HF/HS Unit was interrupted during protocol execution, while a new HS was connected.
        /// </summary>
        /// <value>The state of the first hands free profile.</value>
        AisHandsFreeProfileState HandsFreeProfileState { get; }
    }
}
