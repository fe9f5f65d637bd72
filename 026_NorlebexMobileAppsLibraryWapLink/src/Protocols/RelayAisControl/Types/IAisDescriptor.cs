namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Specifies the data stored for an ais.
    /// </summary>
    public interface IAisDescriptor
    {
        /// <summary>
        /// Gets the identifier of an ais.
        /// </summary>
        /// <value>The identifier of an ais.</value>
        byte Id { get; }

        /// <summary>
        /// Gets the type of the ais.
        /// </summary>
        /// <value>The type of the ais.</value>
        AisType Type { get; }

        /// <summary>
        /// Gets the state of the ais.
        /// </summary>
        /// <value>The state of the ais.</value>
        AisState State { get; }

        /// <summary>
        /// Gets the capabilities of the ais.
        /// </summary>
        /// <value>The capabilities of the ais.</value>
        AisCapabilities Capabilities { get; }

        /// <summary>
        /// Gets the state of the hands free profile.
        /// </summary>
        /// <value>The state of the hands free profile.</value>
        AisHandsFreeProfileState HandsFreeProfileState { get; }
    }
}
