/*
 * Sends both configuration phases on to a sequence of configurators that a subclass supplies,
 * calling each one in the order the sequence yields them.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Library.IoC
{
    public abstract class CompositeContainerConfigurator : ContainerConfigurator
    {
        #region Properties

        /// <summary>
        /// This is read again by each phase, so a getter that builds a new sequence on every call
        /// gives the two phases different configurator objects.
        /// </summary>
        protected abstract IEnumerable<IContainerConfigurator> Configurators { get; }

        #endregion
        #region ContainerConfigurator Members

        /// <inheritdoc />
        public sealed override void Configure(IContainerRegistration containerRegistration)
        {
            foreach (var configurator in Configurators)
            {
                configurator.Configure(containerRegistration);
            }
        }

        /// <inheritdoc />
        public sealed override void PostConfigureRegistration(
            IContainer container,
            IContainerRegistration containerRegistration)
        {
            foreach (var configurator in Configurators)
            {
                configurator.PostConfigureRegistration(container, containerRegistration);
            }
        }

        #endregion
    }
}
