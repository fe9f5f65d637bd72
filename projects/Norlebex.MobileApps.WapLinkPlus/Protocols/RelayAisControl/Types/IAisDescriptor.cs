namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// Description of an audio interface.
  /// </summary>
  public interface IAisDescriptor
  {
    /// <summary>
    /// Unique audio interface ID.
    /// </summary>
    byte Id { get; }

    /// <summary>
    /// <see cref="AisType"/> value.
    /// </summary>
    AisType Type { get; }

    /// <summary>
    /// <see cref="AisState"/> value.
    /// </summary>
    AisState State { get; }

    /// <summary>
    /// <see cref="AisCapabilities"/> value.
    /// </summary>
    AisCapabilities Capabilities { get; }

    /// <summary>
    /// The current HFP state.
    /// </summary>
    AisHandsFreeProfileState HandsFreeProfileState { get; }
  }
}
