using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Provides a standardized mechanism to use when calling WAP operations that send a request and wait for a reply.
  /// Wraps the caught WAP exceptions to <see cref="WapLinkPlusException"/>. If a non-WAP exception is thrown then not 
  /// <see cref="WapLinkPlusException"/> but the original exception is returned.
  /// </summary>
  public interface IProtocolExceptionProtector
  {
    /// <summary>
    /// Starts the given operation, waits for its reply and wraps thrown WAP exceptions to <see cref="WapLinkPlusException"/>. 
    /// If a non-WAP exception is thrown then not <see cref="WapLinkPlusException"/> but the original exception is thrown. 
    /// </summary>
    /// <typeparam name="TProtocolCtrl">The type of the <see cref="IProtocolCtrl"/>.</typeparam>
    /// <typeparam name="T">The type of the operation's result.</typeparam>
    /// <param name="protocolCtrl">The <see cref="IProtocolCtrl"/>.</param>
    /// <param name="wapLock">The <see cref="AsyncLock"/> making <see cref="IProtocolCtrl"/> and its controlled protocol thread-safe.</param>
    /// <param name="f">The operation after encapsulating and returning it as a <see cref="IPendingScalarRequest{T}"/>.</param>
    /// <returns>The operation's result.</returns>
    Task<T> ProtectAsync<TProtocolCtrl, T>(TProtocolCtrl protocolCtrl, AsyncLock wapLock, Func<TProtocolCtrl, IPendingScalarRequest<T>> f) where TProtocolCtrl : class, IProtocolCtrl;

    /// <summary>
    /// Starts the given operation, waits for its reply and wraps thrown WAP exceptions to <see cref="WapLinkPlusException"/>. 
    /// If a non-WAP exception is thrown then not <see cref="WapLinkPlusException"/> but the original exception is thrown. 
    /// </summary>
    /// <typeparam name="TProtocolCtrl">The type of the <see cref="IProtocolCtrl"/>.</typeparam>
    /// <typeparam name="T">The type of the operation's result.</typeparam>
    /// <param name="protocolCtrl">The <see cref="IProtocolCtrl"/>.</param>
    /// <param name="f">The operation after encapsulating and returning it as a <see cref="IPendingScalarRequest{T}"/>.</param>
    /// <returns>The operation's result.</returns>
    Task<T> ProtectWithoutLockAsync<TProtocolCtrl, T>(TProtocolCtrl protocolCtrl, Func<TProtocolCtrl, IPendingScalarRequest<T>> f) where TProtocolCtrl : class, IProtocolCtrl;
  }
}
