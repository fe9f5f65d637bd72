using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy
{
    /// <summary>
    ///     Base class for creating proxy objects.
    /// </summary>
    public abstract class ProxyBase<TSubject> where TSubject : class
    {
        /// <summary>
        /// Generic base that forwards to the part of the active provider chosen by the selector,
        /// and moves event subscriptions along when the active provider changes.
        /// </summary>
        private readonly IActiveCommunicationProvider _communicationProviderManager;
        private readonly Func<ICommunicationProvider, TSubject> _subjectFromProviderFunc;
        private TSubject _currentSubject;
        private readonly List<IEventProxy> _eventProxies = new List<IEventProxy>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProxyBase{TSubject}" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        /// <param name="subjectFromProviderFunc">The subject from provider function.</param>
        protected ProxyBase(IActiveCommunicationProvider communicationProviderManager, 
            Func<ICommunicationProvider, TSubject> subjectFromProviderFunc)
        {
            _communicationProviderManager = Guard.ArgumentNotNull(communicationProviderManager, "communicationProviderManager");
            _subjectFromProviderFunc = Guard.ArgumentNotNull(subjectFromProviderFunc, "subjectFromProviderFunc");

            // The subject must be set before any derived constructor reads Subject or calls
            // ProxyEvent.
            UpdateCurrentSubject();
            // Only one handler per proxy is registered on the manager, and it is never removed.
            RegisterForEvents();
        }

        /// <summary>
        /// Gets the subject.
        /// </summary>
        protected TSubject Subject
        {
            get { return _currentSubject; }
        }

        /// <summary>
        /// Called when the subject is about to change.
        /// </summary>
        protected virtual void OnSubjectIsChanging()
        {
        }

        /// <summary>
        /// Called when the subject has changed.
        /// </summary>
        protected virtual void OnSubjectChanged()
        {
        }

        /// <summary>
        /// Proxies the event so that the provider can be changed transparently.
        /// </summary>
        /// <typeparam name="TEventArg">The type of the event argument.</typeparam>
        /// <param name="subscribeAction">The subscribe action.</param>
        /// <param name="unsubscribeAction">The unsubscribe action.</param>
        /// <param name="handler">The handler.</param>
        protected void ProxyEvent<TEventArg>(Action<EventHandler<TEventArg>> subscribeAction, Action<EventHandler<TEventArg>> unsubscribeAction,
                                             EventHandler<TEventArg> handler) where TEventArg : EventArgs
        {
            // Subscribes at once to the current subject and keeps the proxy so that provider
            // switches can detach and reattach it.
            var eventProxy = new EventProxy<TEventArg>(subscribeAction, unsubscribeAction, handler);
            eventProxy.Subscribe();
            _eventProxies.Add(eventProxy);
        }

        /// <summary>
        /// Proxies the event witout <see cref="EventArgs"/> so that the provider can be changed transparently.
        /// </summary>
        /// <param name="subscribeAction">The subscribe action.</param>
        /// <param name="unsubscribeAction">The unsubscribe action.</param>
        /// <param name="handler">The handler.</param>
        protected void ProxyEvent(Action<EventHandler> subscribeAction, Action<EventHandler> unsubscribeAction,
                                             EventHandler handler)
        {
            var eventProxy = new EventProxy(subscribeAction, unsubscribeAction, handler);
            eventProxy.Subscribe();
            _eventProxies.Add(eventProxy);
        }

        private void OnActiveProviderChanged(object sender, EventArgs e)
        {
            // Order matters: hooks and event proxies are detached from the old subject, the
            // subject is swapped, then everything reattaches and derived classes refresh against
            // the new one.
            OnSubjectIsChanging();
            UnsubscribeFromProxyEvents();
            UpdateCurrentSubject();
            SubscribeToProxyEvents();
            OnSubjectChanged();
        }

        private void RegisterForEvents()
        {
            _communicationProviderManager.ActiveProviderChanged += OnActiveProviderChanged;
        }

        private void UpdateCurrentSubject()
        {
            // The selector is run again on each switch, so a subject that is null would make later
            // Subject calls throw.
            _currentSubject = _subjectFromProviderFunc(_communicationProviderManager.ActiveProvider);
        }

        private void SubscribeToProxyEvents()
        {
            foreach (var eventProxy in _eventProxies)
            {
                eventProxy.Subscribe();
            }
        }

        private void UnsubscribeFromProxyEvents()
        {
            foreach (var eventProxy in _eventProxies)
            {
                eventProxy.Unsubscribe();
            }
        }
    }
}
