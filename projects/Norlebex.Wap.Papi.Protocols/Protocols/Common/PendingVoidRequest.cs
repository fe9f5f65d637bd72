using System;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public class PendingVoidRequest : PendingRequestBase, IPendingVoidRequest
    {
        public PendingVoidRequest(int timeout, Action initAction = null) : base(timeout, initAction)
        {
        }

        /// <summary>
        /// Always returns true, so the queue drops the request after any completion signal,
        /// including late or duplicate ones.
        /// </summary>
        public bool Set(ILog log)
        {
            Guard.ArgumentNotNull(log, "log");

            lock (Completed)
            {
                // check again if we got a timeout or were set already.
                // do not attempt to signal completion or signal a timeout here,
                // this will inadvertently change the result of .Wait() from false to true.
                if (!InLockContextCheckStillPending())
                {
                    log.DebugFormat("ignoring completion signal because request is already completed");
                    return true;
                }

                // Success leaves ResponseError null, which Get reads as success.
                Completed.Set();
                return true;
            }
        }


        /// <summary>
        /// Waits with the default timeout for the data to arrive.
        /// </summary>
        public void Get()
        {
            // An infinite wait here is still bounded by the request's own deadline, which turns an
            // unanswered request into a TimeoutException.
            base.Wait();

            lock (Completed)
            {
                // Rethrows the shared stored exception; its stack trace was preserved in SetError.
                if (ResponseError != null)
                    throw ResponseError;
            }
        }
    }
}
