/*
 * Republishes program toggle notifications from the active provider's toggle program notification
 * relay through one object. The constructor passes the base a selector that reaches that relay and
 * registers the relay's two events as subscribe and unsubscribe lambdas on Subject, each with its
 * own private handler. Those handlers re-raise the matching public event with this proxy as
 * sender.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.ToggleProgram
{
    #region Using

    #endregion

    public sealed class ToggleProgramNotificationRelayProxy : RelayProxyBase<IToggleProgramNotificationRelay>,
        IToggleProgramNotificationRelay
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ToggleProgramNotificationRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public ToggleProgramNotificationRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.ToggleProgramRelayProvider.ToggleProgramNotificationRelay)
        {
            // The lambdas read Subject only when they are invoked, so the base can reuse them to
            // move the subscription when Subject resolves to a different relay.
            ProxyEvent<EventArgs<IToggleProgramChangeDescriptor>>(
                h => Subject.ToggleProgramChanged += h,
                h => Subject.ToggleProgramChanged -= h,
                OnToggleProgramChanged);

            // ToggleProgramMovedToNext carries an ActionSide payload, so subscribers learn which
            // side moved rather than receiving a program descriptor.
            ProxyEvent<EventArgs<ActionSide>>(
                h => Subject.ToggleProgramMovedToNext += h,
                h => Subject.ToggleProgramMovedToNext -= h,
                OnToggleProgramMoveToNext);
        }

        #endregion

        #region Methods

        #endregion

        #region Event Handling

        /// <summary>
        ///     The toggle program changed event
        /// </summary>
        public event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        ///     The toggle program moved to next event
        /// </summary>
        public event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;

        #endregion

        #region Event Processing

        /// <summary>
        /// Passes the ActionSide arguments through but replaces the sender with this proxy.
        /// </summary>
        private void OnToggleProgramMoveToNext(object sender, EventArgs<ActionSide> e)
        {
            ToggleProgramMovedToNext.Notify(this, e);
        }

        private void OnToggleProgramChanged(object sender, EventArgs<IToggleProgramChangeDescriptor> e)
        {
            ToggleProgramChanged.Notify(this, e);
        }

        #endregion
    }
}
