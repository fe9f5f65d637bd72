/*
 * Resolve-only view of a container that shows no registration members.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Library.IoC
{
    public interface IContainer
    {
        T Resolve<T>() where T : class;

        IEnumerable<T> ResolveAll<T>() where T : class;

        IContainer CreateChildContainer();
    }
}
