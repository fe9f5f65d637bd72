/*
 * Maps each subsystem's analytics and fitting interfaces to the SubsystemIntegrator adapters that
 * implement them, all as singletons. Several interfaces and adapter classes share a simple name
 * across the Model, ModelServices, UserInterface and WebServices namespaces, so the aliases below
 * keep each mapping unambiguous. The adapters forward to an analytics logger or configuration from
 * the analytics library, or to the fitting provider of the active communication provider.
 */
using Norlebex.MobileApps.Library.IoC;
using IModelDefaultAnalyticsLogger = Norlebex.MobileApps.Model.Analytics.IDefaultAnalyticsLogger;
using IModelFittingProvider = Norlebex.MobileApps.Model.Fitting.IFittingProvider;
using IModelServicesDefaultAnalyticsLogger = Norlebex.MobileApps.ModelServices.Analytics.IDefaultAnalyticsLogger;
using IModelServicesAnalyticsGlobalConfiguration = Norlebex.MobileApps.ModelServices.Analytics.IAnalyticsGlobalConfiguration;
using IUserInterfaceDefaultAnalyticsLogger = Norlebex.MobileApps.UserInterface.Analytics.IDefaultAnalyticsLogger;
using IUserInterfaceAnalyticsGlobalConfiguration = Norlebex.MobileApps.UserInterface.Analytics.IAnalyticsGlobalConfiguration;
using IWebServicesFittingProvider = Norlebex.MobileApps.WebServices.Fitting.IFittingProvider;
using ModelAnalyticsLogger = Norlebex.MobileApps.SubsystemIntegrator.Model.Analytics.DefaultAnalyticsLogger;
using ModelFittingProvider = Norlebex.MobileApps.SubsystemIntegrator.Model.Fitting.FittingProvider;
using ModelServicesAnalyticsLogger = Norlebex.MobileApps.SubsystemIntegrator.ModelServices.Analytics.DefaultAnalyticsLogger;
using ModelServicesAnalyticsGlobalConfiguration = Norlebex.MobileApps.SubsystemIntegrator.ModelServices.Analytics.AnalyticsGlobalConfiguration;
using UserInterfaceAnalyticsLogger = Norlebex.MobileApps.SubsystemIntegrator.UserInterface.Analytics.DefaultAnalyticsLogger;
using UserInterfaceAnalyticsGlobalConfiguration = Norlebex.MobileApps.SubsystemIntegrator.UserInterface.Analytics.AnalyticsGlobalConfiguration;
using WebServicesFittingProvider = Norlebex.MobileApps.SubsystemIntegrator.WebServices.Fitting.FittingProvider;

namespace Norlebex.MobileApps.SubsystemIntegrator
{
  /// <summary>
  /// Project configurator the class to register SubsystemIntegrator specific components into the container.
  /// </summary>
  public sealed class ProjectConfigurator : ContainerConfigurator
  {
    #region Implementation of IContainerConfigurator

    /// <summary>
    /// Configures the specified container registration and registers properly configured implementations of the used components.
    /// </summary>
    /// <param name="containerRegistration">The container registration.</param>
    public override void Configure(IContainerRegistration containerRegistration)
    {
      // Each call is forwarded to the library's Default logger, with the enum values turned into
      // strings and a fixed value of 1.
      containerRegistration.RegisterSingleton<IModelDefaultAnalyticsLogger, ModelAnalyticsLogger>();
      // The constructor subscribes to ActiveProviderChanged, so a single instance keeps one
      // subscription and tracks one current fitting provider.
      containerRegistration.RegisterSingleton<IModelFittingProvider, ModelFittingProvider>();

      containerRegistration.RegisterSingleton<IModelServicesDefaultAnalyticsLogger, ModelServicesAnalyticsLogger>();
      // Converts LogLevel between the service and library enums, throwing
      // ArgumentOutOfRangeException for an unmapped value, and relays the library's
      // PropertyChanged.
      containerRegistration.RegisterSingleton<IModelServicesAnalyticsGlobalConfiguration, ModelServicesAnalyticsGlobalConfiguration>();

      containerRegistration.RegisterSingleton<IUserInterfaceDefaultAnalyticsLogger, UserInterfaceAnalyticsLogger>();
      // Exposes only OptOut and raises PropertyChanged itself, and only when the value actually
      // changes.
      containerRegistration.RegisterSingleton<IUserInterfaceAnalyticsGlobalConfiguration, UserInterfaceAnalyticsGlobalConfiguration>();
      // Keeps its own per-side cache of HI types and private labels, which is cleared when the
      // active provider changes.
      containerRegistration.RegisterSingleton<IWebServicesFittingProvider, WebServicesFittingProvider>();
    }

    #endregion
  }
}
