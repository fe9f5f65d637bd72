using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// A non-typed interface for a (protocol-specific) array component.
  /// </summary>
  internal interface IEndpoint : IDisposable
  {
    /// <summary>
    /// Opens the endpoint.
    /// </summary>
    /// <param name="wapClient">The <see cref="WapLinkPlusClient"/>.</param>
    /// <param name="wapLock">The <see cref="AsyncLock"/> making <see cref="WapLinkPlusClient"/> thread-safe.</param>
    /// <returns>A task representing the operation.</returns>
    Task OpenAsync(WapLinkPlusClient wapClient, AsyncLock wapLock);
  }

  /// <summary>
  /// An interface for a (protocol-specific) array component.
  /// </summary>
  /// <typeparam name="TProtocolCtrl">The type of the protocol controller.</typeparam>
  /// <typeparam name="TProtocolCtrlCallbacks">The type of the protocol controller's callbacks.</typeparam>
  internal interface IEndpoint<out TProtocolCtrl, out TProtocolCtrlCallbacks> : IEndpoint
    where TProtocolCtrl : IProtocolCtrl
    where TProtocolCtrlCallbacks : IProtocolCtrlCallbacks
  {
    /// <summary>
    /// Gets the protocol controller.
    /// </summary>
    TProtocolCtrl ProtocolCtrl { get; }

    /// <summary>
    /// Gets the protocol controller callbacks.
    /// </summary>
    TProtocolCtrlCallbacks ProtocolCtrlCallbacks { get; }
  }
}
