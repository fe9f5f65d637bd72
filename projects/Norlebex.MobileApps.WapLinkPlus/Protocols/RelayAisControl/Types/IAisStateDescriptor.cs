namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// State values of an audio interface.
  /// </summary>
  public interface IAisStateDescriptor
  {
    /// <summary>
    /// Unique audio interface ID.
    /// </summary>
    byte Id { get; }

    /// <summary>
    /// <see cref="AisState"/> value.
    /// </summary>
    AisState State { get; }

    /// <summary>
    /// <see cref="AisHandsFreeProfileState"/> value.
    /// </summary>    
    AisHandsFreeProfileState HandsFreeProfileState { get; }
  }
}
