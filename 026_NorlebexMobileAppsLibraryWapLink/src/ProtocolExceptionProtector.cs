/*
 * Runs a protocol request and blocks on its result on a thread-pool thread, either while holding a
 * shared AsyncLock or without one. Both public methods pass the protocol control and the request
 * factory to ExecuteDelegate, which calls Get on the pending request inside
 * WapLinkPlusHelpers.WrapExceptions.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    public sealed class ProtocolExceptionProtector : IProtocolExceptionProtector
    {
        public async Task<T> ProtectAsync<TProtocolCtrl, T>(
            TProtocolCtrl protocolCtrl,
            AsyncLock wapLock,
            Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
            where TProtocolCtrl : class, IProtocolCtrl
        {
            // The lock is held until the awaited Task.Run finishes, so callers that share this
            // lock run their requests one at a time.
            using (await wapLock.LockAsync())
            {
                return await Task.Run(() => ExecuteDelegate(protocolCtrl, f));
            }
        }

        public async Task<T> ProtectWithoutLockAsync<TProtocolCtrl, T>(
            TProtocolCtrl protocolCtrl,
            Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
            where TProtocolCtrl : class, IProtocolCtrl
        {
            var returnValue = await Task.Run(() => ExecuteDelegate(protocolCtrl, f));

            return returnValue;
        }

        private T ExecuteDelegate<TProtocolCtrl, T>(TProtocolCtrl protocolCtrl, Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
            where TProtocolCtrl : class, IProtocolCtrl
        {
            // This stays default(T) if the lambda's assignment never runs.
            var returnValue = default(T);

            WapLinkPlusHelpers.WrapExceptions(() => returnValue = f(protocolCtrl).Get());

            return returnValue;
        }
    }
}
