/*
 * Checks that the program's static container, configured from the project configurator plus a
 * local one, builds a class it never registered by filling its parameterised constructor from
 * registered singletons, a registered list and a library service. The test first clears the static
 * container through AppCollection so configuration runs as in a fresh process. It then reads
 * CompositionRoot.Container and asserts on instance identity, list order, child containers and a
 * refused second configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Library.Core.Threading;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Tests.Helpers;
using Xunit;

namespace Norlebex.MobileApps.Tests.Core
{
    /// <summary>
    /// Joins the app collection, whose definition turns off parallel runs, so no other test
    /// touching the static container runs alongside this one.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class CompositionRootTests
    {
        public interface IGreeter { string Greet(string name); }
        public sealed class Greeter : IGreeter { public string Greet(string name) { return "Hello " + name; } }
        public interface IPlugin { }
        public sealed class PluginA : IPlugin { }
        public sealed class PluginB : IPlugin { }

        public sealed class Consumer
        {
            /// <summary>
            /// This constructor leaves every property null, so the greeting assertion below passes
            /// only if the container picks the three-argument constructor.
            /// </summary>
            public Consumer() { }
            public Consumer(IGreeter greeter, IEnumerable<IPlugin> plugins, ITaskFactory taskFactory)
            { Greeter = greeter; Plugins = plugins.ToList(); TaskFactory = taskFactory; }
            public IGreeter Greeter { get; }
            public IReadOnlyList<IPlugin> Plugins { get; }
            public ITaskFactory TaskFactory { get; }
        }

        private sealed class Configurator : ContainerConfigurator
        {
            /// <summary>
            /// ITaskFactory is not registered here, yet the test resolves it.
            /// </summary>
            public override void Configure(IContainerRegistration registration)
            {
                registration.RegisterSingleton<IGreeter, Greeter>();
                // PluginA comes before PluginB here, and the test expects the injected list to
                // keep that order.
                registration.RegisterMultipleSingleton<IPlugin>(new[] { typeof(PluginA), typeof(PluginB) });
            }
        }

        [Fact]
        public void ConfiguredContainerBuildsUnregisteredClassesFromRegisteredSingletonsAndLists()
        {
            // Without this, ConfigureContainer would run a second time in the process, which the
            // last assertion shows is refused.
            AppCollection.ForgetContainer();
            new CompositionRoot().ConfigureContainer(new IContainerConfigurator[] { new Library.Core.ProjectConfigurator(), new Configurator() });
            var container = CompositionRoot.Container;

            var consumer = container.Resolve<Consumer>();
            Assert.Equal("Hello x", consumer.Greeter.Greet("x"));
            // Registered as a singleton, so the injected greeter and a direct resolve must be the
            // same object.
            Assert.Same(consumer.Greeter, container.Resolve<IGreeter>());
            Assert.Same(consumer.TaskFactory, container.Resolve<ITaskFactory>());
            // Consumer is unregistered, so each resolve builds a new instance.
            Assert.NotSame(consumer, container.Resolve<Consumer>());
            Assert.Equal(new[] { typeof(PluginA), typeof(PluginB) }, consumer.Plugins.Select(p => p.GetType()));
            // A child container must hand out the parent's singleton, not a new one.
            Assert.Same(container.Resolve<IGreeter>(), container.CreateChildContainer().Resolve<IGreeter>());
            // Even an empty configurator array is refused once the container exists.
            Assert.Throws<System.InvalidOperationException>(() => new CompositionRoot().ConfigureContainer(new IContainerConfigurator[0]));
        }
    }
}
