using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider
{
  /// <summary>
  /// Wires the manager to every provider registered by the per-provider configurators.
  /// </summary>
  public sealed class ProjectConfigurator : ContainerConfigurator
  {
    /// <inheritdoc cref="ContainerConfigurator.PostConfigureRegistration"/>
    public override void PostConfigureRegistration(
      IContainer container,
      IContainerRegistration containerRegistration)
    {
      // A singleton instance of all communication providers.
      // This registration won't work if placed in registration.
      var communicationProviders = container.ResolveAll<ICommunicationProviderInternal>();
      // Resolved after registration so that all named providers from the other configurators are
      // included; the manager receives this single instance.
      containerRegistration.RegisterSingletonInstance(communicationProviders);
    }

    /// <inheritdoc cref="ContainerConfigurator.Configure"/>
    public override void Configure(IContainerRegistration containerRegistration)
    {
      // CommunicationProvider manager.
      containerRegistration.RegisterSingleton
        <IActiveCommunicationProvider, ICommunicationProviderManager, CommunicationProviderManager>();
    }
  }
}
