using System;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Tests.Helpers
{
    /// <summary>Runs what is invoked at once and what is begun on the thread pool.</summary>
    public sealed class PoolDispatcher : IMainThreadDispatcher
    {
        public bool IsCurrentThreadMain => false;
        public void Invoke(Action action) => action();
        public T Invoke<T>(Func<T> func) => func();
        public Task InvokeAsync(Func<Task> func) => func();
        public Task<T> InvokeAsync<T>(Func<Task<T>> func) => func();
        public void BeginInvoke(Action action) => ThreadPool.QueueUserWorkItem(_ => action());
    }
}
