/*
 * Base for configurators that only need to register types. The post-registration step does nothing
 * by default, so subclasses override it only when they need it.
 */
namespace Norlebex.MobileApps.Library.IoC
{
    public abstract class ContainerConfigurator : IContainerConfigurator
    {
        #region IContainerConfigurator Members

        /// <inheritdoc />
        public abstract void Configure(IContainerRegistration containerRegistration);

        /// <inheritdoc />
        public virtual void PostConfigureRegistration(
            IContainer container,
            IContainerRegistration containerRegistration)
        {
        }

        #endregion
    }
}
