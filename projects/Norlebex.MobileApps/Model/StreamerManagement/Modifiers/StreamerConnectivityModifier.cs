using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.ProductCatalog;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers
{
    /// <summary>
    /// Modifier for streamer connectivity related properties.
    /// </summary>
    public sealed class StreamerConnectivityModifier : ConnectedRelayModifierBase<IStreamerConnectivityRelay>, IStreamerConnectivityModifier
    {
        #region Members

        /// <summary>
        /// The null instance is created through the private constructor, so it has no relay or
        /// product info and is never available.
        /// </summary>
        private static readonly StreamerConnectivityModifier NullInstanceBackingValue = new StreamerConnectivityModifier();

        private readonly IStreamerProductInfo _productInfo;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConnectivityModifier"/> class.
        /// </summary>
        // Warning: Following private constructor must have no side effects and its only purpose must be to initialize the static property 'NullInstance'.
        private StreamerConnectivityModifier()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConnectivityModifier"/> class.
        /// </summary>
        /// <param name="relay">The streamer connectivity relay.</param>
        /// <param name="productInfo">product info.</param>
        public StreamerConnectivityModifier(IStreamerConnectivityRelay relay, IStreamerProductInfo productInfo)
            : base(relay)
        {
            _productInfo = Guard.ArgumentNotNull(productInfo, nameof(productInfo));
        }

        #endregion Constructors

        #region Static Properties

        /// <summary>
        /// Null instance.
        /// </summary>
        public static StreamerConnectivityModifier NullInstance
        {
            get { return NullInstanceBackingValue; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Asynchronously evaluates whether or not the streamer can connect to his.
        /// </summary>
        /// <returns>Returns the connectability state of the streamer.</returns>
        public async Task<StreamerConnectabilityState> CanStreamerConnectToHisAsync()
        {
            StreamerConnectabilityState connectableState;

            // An unavailable streamer is reported as NotAvailable without contacting the relay.
            if (!IsAvailable)
            {
                connectableState = StreamerConnectabilityState.NotAvailable;
            }
            else if (!_productInfo.HasNeckloop)
            {
                connectableState = StreamerConnectabilityState.Connectable;
            }
            else
            {
                try
                {
                    var neckloopPluggedIn = await Relay.IsNeckloopPluggedInAsync();
                    // With a neckloop, the streamer can connect only while the neckloop is plugged
                    // in. Unplugged is reported the same way as an unavailable streamer.
                    connectableState = neckloopPluggedIn ? StreamerConnectabilityState.Connectable : StreamerConnectabilityState.NotAvailable;
                }
                catch (RelayException communicationException)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while sending IsNeckloopPluggedIn request: {0}", communicationException);
                    // A communication failure gives Unknown, which callers can tell apart from a
                    // definite NotAvailable.
                    connectableState = StreamerConnectabilityState.Unknown;
                }
            }

            return connectableState;
        }

        /// <summary>
        /// Sends the "Send beep" command for the selected streamer side (e.g. pairing beep for this streamer).
        /// </summary>
        public async Task SendBeepAsync(ActionSide side)
        {
            // When the streamer is unavailable, no request is sent and the call completes
            // silently. Relay errors are logged, not rethrown.
            if (IsAvailable)
            {
                try
                {
                    await Relay.SendBeepAsync(side);
                }
                catch (RelayException communicationException)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while sending SendBeep request: {0}", communicationException);
                }
            }
        }

        #endregion Methods
    }
}
