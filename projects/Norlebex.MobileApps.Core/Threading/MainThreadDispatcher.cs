/*
 * Holds the platform dispatcher given to Initialize and forwards every call to it. Each member
 * reads it through Dispatcher, which throws InvalidOperationException while nothing has been
 * stored, so calls made before Initialize fail instead of being dropped. A later Initialize call
 * replaces the stored dispatcher.
 */
using System;

namespace Norlebex.MobileApps.Core.Threading
{
    /// <summary>
    /// Static facade over the platform's <see cref="IMainThreadDispatcher"/>; Initialize must run before any other call.
    /// </summary>
    public static class MainThreadDispatcher
    {
        private static IMainThreadDispatcher _dispatcher;

        public static void Initialize(IMainThreadDispatcher dispatcher)
        {
            _dispatcher = Guard.ArgumentNotNull(dispatcher, "dispatcher");
        }

        public static bool IsCurrentThreadMain => Dispatcher.IsCurrentThreadMain;

        public static void Invoke(Action action)
        {
            Dispatcher.Invoke(action);
        }

        public static void BeginInvoke(Action action)
        {
            Dispatcher.BeginInvoke(action);
        }

        private static IMainThreadDispatcher Dispatcher
        {
            get
            {
                if (_dispatcher == null)
                {
                    throw new InvalidOperationException(nameof(MainThreadDispatcher) + " has not been initialized.");
                }

                return _dispatcher;
            }
        }
    }
}
