using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider.Infrastructure
{
  /// <summary>
  /// Base configurator for Communication provider assemblies.
  /// </summary>
  public abstract class CommunicationProviderProjectConfigurator : ContainerConfigurator
  {
    /// <summary>
    /// The name of communication provider name.
    /// </summary>
    private readonly string _communicationProviderName;

    /// <inheritdoc cref="ContainerConfigurator.PostConfigureRegistration"/>
    public sealed override void PostConfigureRegistration(
      IContainer container,
      IContainerRegistration containerRegistration)
  {
    // Configure container for the new child container.
    var childContainer = container.CreateChildContainer();
    // The cast assumes the child container also implements IContainerRegistration; otherwise it
    // throws InvalidCastException.
    var childContainerRegistration = (IContainerRegistration) childContainer;
    // Subclasses register the provider's own parts in the child container, so parts of different
    // providers stay separate.
    ConfigureCommunicationProviderContainer(childContainerRegistration);

    // Resolve and register CommunicationProvider instance to parent container.
    var communicationProvider = childContainer.Resolve<ICommunicationProviderInternal>();
    // The provider is registered in the parent under this configurator's name, so each subclass
    // needs a distinct name for a lookup of all providers to return each one.
    containerRegistration.RegisterSingletonInstance(_communicationProviderName, communicationProvider);
  }

    /// <inheritdoc cref="ContainerConfigurator.Configure"/>
    public sealed override void Configure(IContainerRegistration containerRegistration)
    {
    }

    /// <summary>
    /// Configures the child container of the communication provider.
    /// </summary>
    /// <param name="childContainerRegistration">The registration of the child container.</param>
    protected abstract void ConfigureCommunicationProviderContainer(IContainerRegistration childContainerRegistration);

    #region Constructor

    /// <summary>
    /// Constructor.
    /// </summary>
    protected CommunicationProviderProjectConfigurator(string communicationProviderName)
    {
      // A null name is rejected here because it would break the named registration done after
      // configuration.
      _communicationProviderName = communicationProviderName.ArgumentNotNull("communicationProviderName");
    }

    #endregion

  }
}
