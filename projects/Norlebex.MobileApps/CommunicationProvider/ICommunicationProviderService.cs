namespace Norlebex.MobileApps.CommunicationProvider
{
  /// <summary>
  /// Communication provider service layer.
  /// </summary>
  public interface ICommunicationProviderService
  {
    /// <summary>
    /// Starts the communication provider.
    /// </summary>
    /// <remarks>Establishes the connection with the physical device.</remarks>
    void Start();

    /// <summary>
    /// Stops the communication provider.
    /// </summary>
    /// <remarks>Breaks any existing connection with the physical device.</remarks>
    void Stop();

    /// <summary>
    /// Gets the value indicating whether the communication provider is active.
    /// </summary>
    bool IsActive { get; }
  }
}
