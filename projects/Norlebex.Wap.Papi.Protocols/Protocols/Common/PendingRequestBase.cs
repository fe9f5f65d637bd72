using System;
using System.Threading;
using Norlebex.Wap.Papi.Lib;


namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// Idea: every request in flight has a sequence ID that is not
    /// re-used while the request is alive.
    /// This eliminates any need to relate messages/responses.
    /// </summary>
    public abstract class PendingRequestBase : IPendingRequest
    {
        /// <summary>
        /// Total timeout in milliseconds this request allows for itself to complete.
        /// </summary>
        protected readonly int Timeout;

        /// <summary>
        /// Error that was received while processing the request.
        /// </summary>
        protected Exception ResponseError;

        /// <summary>
        /// Signaled once on completion, success or error, and never reset; it also serves as the
        /// lock guarding ResponseError and the completion state.
        /// </summary>
        protected readonly ManualResetEvent Completed = new ManualResetEvent(false);
        /// <summary>
        /// Set to the real deadline only at the end of the constructor, so an init action that
        /// fails still sees a far-off end time and records its own error rather than a timeout.
        /// </summary>
        protected readonly DateTime EndTime = DateTime.MaxValue;

        /// <summary>
        /// The timeout clock starts after initAction has run, so time spent in the init action is
        /// not charged against the request.
        /// </summary>
        protected PendingRequestBase(int timeout, Action initAction = null)
        {
            Timeout = timeout;
            if (initAction != null)
            {
                try
                {
                    initAction();
                }
                catch (Exception ex)
                {
                    // note: the corresponding catch block would simply re-throw.
                    // since we need an atomic view on the request state, we loose the ability
                    // to preserve the "natural" call stack like this:
                    // example: a Start() call could throw due to windows system
                    // resource exhaustion.
                    SetError(ex);
                }
            }
            // Example: a timeout of 500 ms set at 12:00:00.000 gives an end time of 12:00:00.500.
            EndTime = DateTime.Now.AddMilliseconds(timeout);
        }

        public bool Wait(int timeoutMs)
        {
            // note 1: we can measure the Utc time here,
            // because Windows guarantees a monotonous clock
            // over all cores, even in SMP systems [Ref: http://msdn.microsoft.com/en-us/library/windows/desktop/ms724408%28v=vs.85%29.aspx].
            //
            // note 2: for waiting on AND semantics WaitHandle.WaitAll could possibly be used,
            // but apparently it is not supported in Mono.

            // important: first, we wait for the completion signal.
            // if signaled, return true. if not, we take the state lock
            // and check again, possibly signaling a timeout.

            TimeSpan remainingPrecise = EndTime - DateTime.Now;

            // Stays true only when the caller's wait reaches the request's own deadline; only then
            // may a failed wait be turned into a timeout.
            bool waitingForFullCompletion = true;
            if (remainingPrecise < TimeSpan.Zero)
                remainingPrecise = TimeSpan.Zero;

            // A caller timeout shorter than the remaining time only bounds this wait and must not
            // expire the request; for example, 2000 ms left and timeoutMs 100 waits 100 ms and
            // leaves the request pending.
            if (timeoutMs != System.Threading.Timeout.Infinite && remainingPrecise.TotalMilliseconds > timeoutMs)
            {
                remainingPrecise = TimeSpan.FromMilliseconds(timeoutMs);
                waitingForFullCompletion = false;
            }

            // it is OK to wait without locking the request state here:
            // if the completion signal is set, we will return the signal and
            // can ignore the lock.
            // if not, we enter the lock and double check cases.
            if (Completed.WaitOne(remainingPrecise))
            {
                return true;
            }
            else
            {
                // The signal may have been set between the wait and the lock, so the state is
                // checked again under the lock before false is returned.
                lock (Completed)
                {
                    return !InLockContextCheckStillPending(waitingForFullCompletion);
                }
            }
        }


        /// <summary>
        /// Waits until the request's own deadline, which InLockContextCheckStillPending then
        /// enforces, so false should not be possible here.
        /// </summary>
        public void Wait()
        {
            // note: the request will set its own completion event
            // by itself if any errors occur.
            // -> we don't need to throw if it times out.
            bool result = Wait(System.Threading.Timeout.Infinite);

            // but if it still didn't return, we have a serious
            // programming bug.
            if (!result)
                throw new InvalidOperationException("programming bug");
        }


        /// <summary>
        /// Completes the request and makes sure both the waiting thread
        /// and the processing thread are both released from any/all
        /// waits they are potentially blocked on.
        /// </summary>
        /// <remarks>Used for messaging exceptions.</remarks>
        public void Cancel(Exception ex)
        {
            SetError(ex);
        }


        /// <summary>
        /// Completes the request in error condition, preserving stack trace.
        /// Makes sure both the waiting thread and the processing thread
        /// are both released from any/all waits they are potentially blocked on.
        /// </summary>
        public void SetError(Exception ex)
        {
            // Setting the completion state more than once is harmless: after the first completion,
            // later errors are dropped.
            Guard.ArgumentNotNull(ex, "ex");

            lock (Completed)
            {
                if (!InLockContextCheckStillPending())
                    return;

                // Done under the lock, before the exception is stored, so a thread that rethrows
                // it later keeps the original stack trace.
                ExceptionHelper.PreserveStackTraceForRethrowing(ex);

                ResponseError = ex;
                Completed.Set();
            }
        }

        /// <param name="enforceTimeoutIfStillPending">
        /// if true, assume that the overall timeout is over.
        /// By default, the time is compared to the end time this request.
        /// </param>
        protected bool InLockContextCheckStillPending(bool enforceTimeoutIfStillPending = false)
        {
            // Zero-timeout poll: an already completed request is never pending, and its stored
            // result is not overwritten.
            if (Completed.WaitOne(0))
                return false;

            // this either re-checks for the end time or enforces it.
            if (enforceTimeoutIfStillPending || DateTime.Now > EndTime)
            {
                // Replaces any ResponseError with a timeout, so a request that was never set
                // completes in error rather than silently.
                ResponseError = new TimeoutException(
                    Format.Invariant(
                        "request timed out (allowed timeout: {0}, expected completion time: {1:HH:mm:ss})",
                        Timeout, EndTime));
                Completed.Set();
                return false;
            }

            // request is still pending.
            return true;
        }
    }

}
