using System;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// A synchronization context that runs callbacks one at a time on the main thread.
    /// </summary>
    public interface ISerializingSynchronizationContext
    {
        void Invoke(Action callback);

        T Invoke<T>(Func<T> callback);
    }
}
