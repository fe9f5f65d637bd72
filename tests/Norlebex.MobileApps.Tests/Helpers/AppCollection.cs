using System.Reflection;
using Norlebex.MobileApps.Composition;
using Xunit;

namespace Norlebex.MobileApps.Tests.Helpers
{
    /// <summary>Tests that build the program's one static container run one after the other.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public sealed class AppCollection
    {
        public const string Name = "app";

        /// <summary>The container can be configured once per process; each test starts as a new process would.</summary>
        public static void ForgetContainer()
        {
            typeof(CompositionRoot).GetField("_container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
