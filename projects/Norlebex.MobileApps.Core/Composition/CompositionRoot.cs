using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Composition {
    public sealed class CompositionRoot {
        private static Container _container;

        public CompositionRoot() { }

        public static IContainer Container {
            get {
                // Throws until ConfigureContainer has finished the registration pass and assigned
                // the field, so configurators cannot read it during registration.
                if (_container == null) {
                    throw new InvalidOperationException("The container must be configured before it is used.");
                }

                return _container;
            }
        }

        /// <summary>
        /// Should be called on startup.
        /// </summary>
        public void ConfigureContainer(IEnumerable<IContainerConfigurator> containerConfigurators) {
            // Once set, the static container is never cleared, so a second call always throws
            // here.
            if (_container != null) {
                throw new InvalidOperationException("The container has already been configured and can only be configured once.");
            }

            // create the IoC container
            var dependencyInjectionContainerFactory = new DependencyInjectionContainerFactory();
            var dependencyInjectionContainer = dependencyInjectionContainerFactory.Create();
            var containerRegistration = new Container(dependencyInjectionContainer);

            // configure the container
            foreach (var containerConfigurator in containerConfigurators) {
                containerConfigurator.Configure(containerRegistration);
            }

            // create a new one since the code above uses a request hierarchy.
            // it can happen that resolving a per request-scoped component in the configuration throws on mobile platforms when object freezing is enabled
            _container = new Container(dependencyInjectionContainer);

            // The configurators sequence is enumerated twice, once per pass, so it must yield the
            // same configurators both times; a one-shot enumerable would skip the follow-up pass.
            foreach (var containerConfigurator in containerConfigurators) {
                // Follow-up setup runs against the already-published container, after every
                // configurator has registered.
                containerConfigurator.PostConfigureRegistration(_container, _container);
            }
        }
    }
}
