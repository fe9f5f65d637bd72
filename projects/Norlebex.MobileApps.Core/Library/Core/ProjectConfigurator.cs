using Norlebex.MobileApps.Library.Core.Threading;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Library.Core {
    /// <summary>
    /// Configures the IoC container for injection of specific implementations of the interface(s) used by this library.
    /// </summary>
    public sealed class ProjectConfigurator : ContainerConfigurator {
        public ProjectConfigurator() { }

        /// <summary>
        /// Registers the library's delay-task creation as one shared instance, so every consumer of
        /// ITaskFactory receives the same object.
        /// </summary>
        public override void Configure(IContainerRegistration containerRegistration) {
            containerRegistration.RegisterSingleton<ITaskFactory, TaskFactory>();
        }
    }
}
