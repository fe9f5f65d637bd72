using System;
using System.Threading;

using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.LinkLayer;
using static Norlebex.Wap.Papi.Protocols.LinkControl;
using Norlebex.Wap.Papi.Protocols.Common;


// namespace for WAP over IP layer
namespace Norlebex.Wap.Papi
{
    /// <summary>
    /// Represents the capability of sending/receiving data via a WalkieWap link over a given network protocol. <para>Supports master and slave roles.</para>
    /// </summary>
    public interface IWapLinkPlusClient : IDisposable
    {
        /// <summary>
        /// The role of this client.
        /// </summary>
        ClientRole Role { get; }

        /// <summary>
        /// Check if we are connected to the remote host.
        /// </summary>
        /// <remarks>
        /// <para>This flag indicates if we are able to exchange messages with the remote host.
        /// Clents who directly deal with link requests (i.e. the Link Control client)
        /// <list type="bullet">
        ///   <item>will never receive responses to any requests when this flag is set to <see langword="false"/>
        ///     and will block
        ///   </item>
        ///   <item>
        ///     and will only return after the configurable timeout expires.
        ///   </item>
        /// </list>
        /// Clients who are notified via callback when a new protocol is activated will
        /// simply not get any callbacks until this flag is set to <see langword="true"/> again.</para>
        /// </remarks>
        bool RemoteConnected { get; }

        /// <summary>
        /// When connected, the available buffer size on the remote host (otherwise arbitrary).
        /// </summary>
        uint RemoteBufferSize { get; }

        /// <summary>
        /// A WaitHandle to observe when the underlying transport has been lost.
        /// </summary>
        WaitHandle TransportLost { get; }

        /// <summary>
        /// Event handler invoked when the remote connected state changes.
        /// </summary>
        event EventHandler RemoteConnectedChanged;

        /// <summary>
        /// Event handler fired when a message on an unknown link id is seen.
        /// </summary>
        event EventHandler<WapLinkMessageEventArgs> WapLinkMessageReceived;

        /// <summary>
        /// Sends a Link Control PingReq.
        /// </summary>
        /// <param name="timeout">
        /// <para>The maximum timeout in milliseconds for sending both the Ping and receiving the response.</para>
        /// <para>Negative values indicate arbitrary timeouts (i.e. force send/wait indefinitely).</para>
        /// </param>
        /// <returns>
        /// A RequestResult object to check for success and report failure reasons.
        /// </returns>
        IPendingScalarRequest<PingRsp> SendPingReq(int timeout);

        /// <summary>
        /// Sends a Link Control GetLinkTypesReq.
        /// </summary>
        /// <param name="timeout">
        /// <para>The maximum timeout in milliseconds for sending both the GetLinkTypesReq and receiving the response.</para>
        /// <para>Negative values indicate arbitrary timeouts (i.e. force send/wait indefinitely).</para>
        /// </param>
        /// <returns>
        /// A RequestResult object containing a LinkTypeList payload to check for success 
        /// and report failure reasons.
        /// </returns>
        IPendingScalarRequest<GetLinkTypesRsp> SendGetLinkTypesReq(int timeout);

        /// <summary>
        /// <para>Instantiate and run the protocol control class of the given type.</para>
        /// This method blocks until the given protocol control is finished, the local shutdown method gets invoked
        /// or the repective protocol has been shutdown remotely.
        /// </summary>
        /// <param name="protocolType">
        /// <para>The PtclTypes value for which to retrieve the respective protocol control interface.</para>
        /// </param>
        /// <param name="timeout">
        /// <para>The maximum timeout in milliseconds for sending the startup request and receiving the response.</para>
        /// <para>Negative values indicate arbitrary timeouts (i.e. force send/wait indefinitely).</para>
        /// </param>
        /// <param name="callbacks">
        /// <para>When specified, event certain events (i.e. connection lost of the protocol itself
        /// or the link layer as a whole) will be forwarded via this callback.</para>
        /// </param>
        /// <returns>
        /// The requested protocol control.
        /// </returns>
        IProtocolCtrl Run(Type protocolType, int timeout, IProtocolCtrlCallbacks callbacks = null);

        /// <summary>
        /// <para>Instantiate and run the protocol control class of the given interface type.</para>
        /// This method blocks until the given protocol control is finished, the local shutdown method gets invoked
        /// or the repective protocol has been shutdown remotely.
        /// </summary>
        /// <typeparam name="IfT">
        /// <para>The type of the protocol control interface class to return.</para>
        /// </typeparam>
        /// <param name="timeout">
        /// <para>The maximum timeout in milliseconds for sending the startup request and receiving the response.</para>
        /// <para>Negative values indicate arbitrary timeouts (i.e. force send/wait indefinitely).</para>
        /// </param>
        /// <param name="callbacks">
        /// <para>When specified, event certain events (i.e. connection lost of the protocol itself
        /// or the link layer as a whole) will be forwarded via this callback.</para>
        /// </param>
        /// <returns>
        /// The requested protocol control.
        /// </returns>
        IfT Run<IfT>(int timeout, IProtocolCtrlCallbacks callbacks = null) where IfT : IProtocolCtrl;
    }
}
