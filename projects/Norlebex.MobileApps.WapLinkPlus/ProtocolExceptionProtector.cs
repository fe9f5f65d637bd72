/*
 * Runs a protocol request and waits for its result on a thread-pool thread, passing the wait
 * through WapLinkPlusHelpers.WrapExceptions; one variant holds the shared async lock for the whole
 * call.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
    public sealed class ProtocolExceptionProtector : IProtocolExceptionProtector
    {
        public async Task<T> ProtectAsync<TProtocolCtrl, T>(TProtocolCtrl protocolCtrl, AsyncLock wapLock, Func<TProtocolCtrl, IPendingScalarRequest<T>> f) where TProtocolCtrl : class, IProtocolCtrl
        {
            // The lock stays held until the thread-pool wait ends, so requests sharing this lock
            // run one at a time.
            using (await wapLock.LockAsync())
            {
                Func<T> d = () => ExecuteDelegate(protocolCtrl, f);

                return await Task.Run(d);
            }
        }

        /// <summary>
        /// Same path as ProtectAsync but without the lock, so calls made here can overlap with
        /// locked ones.
        /// </summary>
        public async Task<T> ProtectWithoutLockAsync<TProtocolCtrl, T>(TProtocolCtrl protocolCtrl, Func<TProtocolCtrl, IPendingScalarRequest<T>> f) where TProtocolCtrl : class, IProtocolCtrl
        {

            Func<T> d = () => ExecuteDelegate(protocolCtrl, f);

            return await Task.Run(d);
        }

        private T ExecuteDelegate<TProtocolCtrl, T>(TProtocolCtrl protocolCtrl, Func<TProtocolCtrl, IPendingScalarRequest<T>> f) where TProtocolCtrl : class, IProtocolCtrl
        {
            // Stays default(T) unless the lambda's assignment runs.
            T result = default(T);

            WapLinkPlusHelpers.WrapExceptions(() => result = f(protocolCtrl).Get());

            return result;
        }
    }
}
