namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using Norlebex.Wap.Papi;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// An endpoint without any special protocol callbacks.
    /// </summary>
    /// <typeparam name="TProtocolCtrl">The type of the protocol control.</typeparam>
    /// <seealso cref="EndpointBase{TProtocolCtrl, TProtocolCtrlCallbacks}" />
    internal sealed class NoCallbacksEndpoint<TProtocolCtrl> : EndpointBase<TProtocolCtrl, IProtocolCtrlCallbacks> 
        where TProtocolCtrl : class, IProtocolCtrl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoCallbacksEndpoint{TProtocolCtrl}"/> class.
        /// </summary>
        public NoCallbacksEndpoint()
        {
        }

        /// <summary>
        /// Gets the protocol ctrl callbacks.
        /// </summary>
        public override IProtocolCtrlCallbacks ProtocolCtrlCallbacks
        {
            get
            {
                // No callbacks are registered for these protocols; null is passed to the client's
                // OpenAsync as the callbacks argument.
                return null;
            }
        }
    }
}
