using System;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Core.Threading
{
    /// <summary>
    /// Turns the next raise of an event into a task; handlers are built by the <see cref="IEventHandlerFactory"/> given to Initialize.
    /// </summary>
    public static class EventTaskHelpers
    {
        private static IEventHandlerFactory _eventHandlerFactory;

        public static void Initialize(IEventHandlerFactory eventHandlerFactory)
        {
            _eventHandlerFactory = Guard.ArgumentNotNull(eventHandlerFactory, "eventHandlerFactory");
        }

        /// <summary>
        /// Subscribes at once; the task completes with the arguments of the next raise, or is cancelled by the token.
        /// The handler is removed either way.
        /// </summary>
        public static Task<TEventArgs> WhenRaised<TEventArgs>(Action<EventHandler<TEventArgs>> subscribe, Action<EventHandler<TEventArgs>> unsubscribe, CancellationToken cancellationToken)
            where TEventArgs : EventArgs
        {
            Guard.ArgumentNotNull(subscribe, "subscribe");
            Guard.ArgumentNotNull(unsubscribe, "unsubscribe");
            if (_eventHandlerFactory == null)
            {
                throw new InvalidOperationException(nameof(EventTaskHelpers) + " has not been initialized.");
            }

            var tcs = new TaskCompletionSource<TEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<TEventArgs> handler = null;
            var registration = default(CancellationTokenRegistration);
            handler = _eventHandlerFactory.CreateHandlerFromAction<EventHandler<TEventArgs>, TEventArgs>((sender, e) =>
            {
                if (tcs.TrySetResult(e))
                {
                    unsubscribe(handler);
                    registration.Dispose();
                }
            });

            subscribe(handler);
            registration = cancellationToken.Register(() =>
            {
                if (tcs.TrySetCanceled(cancellationToken))
                {
                    unsubscribe(handler);
                }
            });

            return tcs.Task;
        }
    }
}
