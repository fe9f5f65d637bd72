/*
 * Holds one typed response for a request that waits on the base class's Completed signal. Set
 * stores the value and signals under a lock on Completed while the request is still pending. Get
 * waits, then under the same lock either throws the recorded ResponseError or returns the value.
 */
using System;

using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public class PendingScalarRequest<ValueT>
        : PendingRequestBase
        , IPendingScalarRequest<ValueT>
    {
        public PendingScalarRequest(int timeout, Action initAction = null)
            : base(timeout, initAction)
        {
        }

        public bool Set(ILog log, ValueT response)
        {
            Guard.ArgumentNotNull(log, "log");
            lock (Completed)
            {
                // A late or duplicate response is only logged, and true is still returned, so the
                // caller treats it as handled.
                if (!InLockContextCheckStillPending(false))
                {
                    log.DebugFormat("ignoring response '{0}' because request is already completed", (object)response ?? "<null>");
                    return true;
                }

                _response = response;
                Completed.Set();
                return true;
            }
        }

        private ValueT _response;

        public ValueT Get()
        {
            Wait();

            ValueT response;
            lock (Completed)
            {
                if (ResponseError != null)
                {
                    throw ResponseError;
                }

                response = _response;
            }

            return response;
        }
    }
}
