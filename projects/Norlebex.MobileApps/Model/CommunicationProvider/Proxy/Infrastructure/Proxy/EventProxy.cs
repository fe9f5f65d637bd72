using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy
{
    /// <summary>
    ///     EventProxy which provides the ability to register and unregister events.
    /// </summary>
    /// <typeparam name="TEventArgs">The type of the <see cref="EventArgs" />.</typeparam>
    public sealed class EventProxy<TEventArgs> : IEventProxy
        where TEventArgs : EventArgs
    {
        /// <summary>
        /// The subscribe and unsubscribe actions receive the same stored handler, so Unsubscribe
        /// removes exactly what Subscribe added.
        /// </summary>
        private readonly Action<EventHandler<TEventArgs>> _subscribeAction;
        private readonly Action<EventHandler<TEventArgs>> _unsubscribeAction;

        private readonly EventHandler<TEventArgs> _handler;

        /// <summary>
        ///     Initializes a new instance of the <see cref="EventProxy{TEventArgs}" /> class.
        /// </summary>
        /// <param name="subscribeAction">The subscribe action.</param>
        /// <param name="unsubscribeAction">The unsubscribe action.</param>
        /// <param name="handler">The handler.</param>
        public EventProxy(Action<EventHandler<TEventArgs>> subscribeAction,
                          Action<EventHandler<TEventArgs>> unsubscribeAction, EventHandler<TEventArgs> handler)
        {
            _subscribeAction = Guard.ArgumentNotNull(subscribeAction, "subscribeAction");
            _unsubscribeAction = Guard.ArgumentNotNull(unsubscribeAction, "unsubscribeAction");
            // All three arguments are required; null throws here rather than later during a
            // provider switch.
            _handler = Guard.ArgumentNotNull(handler, "handler");
        }

        /// <summary>
        ///     Unsubscribes this instance.
        /// </summary>
        public void Unsubscribe()
        {
            // Calls are not counted: calling Subscribe twice adds the handler twice.
            _unsubscribeAction(_handler);
        }

        /// <summary>
        ///     Subscribes this instance.
        /// </summary>
        public void Subscribe()
        {
            _subscribeAction(_handler);
        }
    }

    /// <summary>
    ///     EventProxy which proxied a <see cref="EventHandler"/> with no specific <see cref="EventArgs"/>.
    /// </summary>
    public sealed class EventProxy : IEventProxy
    {
        /// <summary>
        /// Same as the generic form, for events declared with plain EventHandler.
        /// </summary>
        private readonly Action<EventHandler> _subscribeAction;
        private readonly Action<EventHandler> _unsubscribeAction;

        private readonly EventHandler _handler;

        /// <summary>
        ///     Initializes a new instance of the <see cref="EventProxy" /> class.
        /// </summary>
        /// <param name="subscribeAction">The subscribe action.</param>
        /// <param name="unsubscribeAction">The unsubscribe action.</param>
        /// <param name="handler">The handler.</param>
        public EventProxy(Action<EventHandler> subscribeAction,
                          Action<EventHandler> unsubscribeAction, EventHandler handler)
        {
            _subscribeAction = Guard.ArgumentNotNull(subscribeAction, "subscribeAction");
            _unsubscribeAction = Guard.ArgumentNotNull(unsubscribeAction, "unsubscribeAction");
            _handler = Guard.ArgumentNotNull(handler, "handler");
        }

        /// <summary>
        ///     Unsubscribes this instance.
        /// </summary>
        public void Unsubscribe()
        {
            _unsubscribeAction(_handler);
        }

        /// <summary>
        ///     Subscribes this instance.
        /// </summary>
        public void Subscribe()
        {
            // Does nothing about current state; the caller must pair Subscribe and Unsubscribe
            // calls.
            _subscribeAction(_handler);
        }
    }
}
