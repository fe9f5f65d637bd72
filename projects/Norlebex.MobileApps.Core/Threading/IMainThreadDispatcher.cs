using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Core.Threading
{
    /// <summary>
    /// Generic main thread dispatcher. 
    /// Platform dependent implementations can be created to satisfy this interface.
    /// </summary>
    public interface IMainThreadDispatcher
    {
        /// <summary>
        /// Gets a value indicating whether the current thread is the main.
        /// </summary>
        bool IsCurrentThreadMain { get; }

        /// <summary>
        /// Invokes an action on the main thread and blocks the calling thread until it is done.
        /// </summary>
        /// <param name="action">The action to be executed on the main thread.</param>
        void Invoke(Action action);

        /// <summary>
        /// Invokes a function on the main thread and blocks the calling thread until it is done.
        /// </summary>
        /// <param name="func">The function to be executed on the main thread.</param>
        /// <returns>The return value of the function.</returns>
        T Invoke<T>(Func<T> func);

        /// <summary>
        /// Invokes an async function on the main thread.
        /// </summary>
        /// <param name="func">The function to be executed.</param>
        Task InvokeAsync(Func<Task> func);

        /// <summary>
        /// Invokes an async function on the main thread.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="func">The function to be executed.</param>
        /// <returns>Result.</returns>
        Task<T> InvokeAsync<T>(Func<Task<T>> func);

        /// <summary>
        /// Begins invoking an action on the main thread without blocking the calling thread until done
        /// </summary>
        /// <param name="action">The action to be executed on the main thread.</param>
        void BeginInvoke(Action action);
    }
}
