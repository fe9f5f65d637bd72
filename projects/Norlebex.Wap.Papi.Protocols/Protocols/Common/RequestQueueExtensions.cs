/*
 * Typed shortcuts over RequestQueue for void and scalar pending requests. Start builds the request
 * through a factory that the queue invokes only after any earlier request with the same sequence
 * ID has finished. Set forwards a received response to the matching request.
 */
using System;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// Contains boilerplate for common operation entry points.
    /// Has no dependency on the actual protocol to keep it
    /// reusable.
    /// </summary>
    public static class RequestQueueExtensions
    {
        public static PendingVoidRequest Start(this RequestQueue<PendingVoidRequest> queue,
            ushort sequenceId, int timeout, Action initAction)
        {
            Guard.ArgumentNotNull(queue, "queue");

            // The queue runs the factory inside its lock, so initAction also runs there, through
            // the request constructor.
            return
                queue.Start(sequenceId, () => new PendingVoidRequest(timeout, initAction));
        }

        public static bool Set(this RequestQueue<PendingVoidRequest> queue,
            ILog log, ushort sequenceId)
        {
            Guard.ArgumentNotNull(queue, "queue");

            // Returns false when no request holds this ID. For void requests the setter always
            // returns true, so the entry is removed.
            return queue.Set(sequenceId, req => req.Set(log));
        }


        public static PendingScalarRequest<ValueT> Start<ValueT>(this RequestQueue<PendingScalarRequest<ValueT>> queue,
            ushort sequenceId, int timeout, Action initAction)
        {
            Guard.ArgumentNotNull(queue, "queue");

            return
                queue.Start(sequenceId, () => new PendingScalarRequest<ValueT>(timeout, initAction));
        }

        public static bool Set<ValueT>(this RequestQueue<PendingScalarRequest<ValueT>> queue,
            ILog log, ushort sequenceId, ValueT response)
        {
            Guard.ArgumentNotNull(queue, "queue");

            return queue.Set(sequenceId, req => req.Set(log, response));
        }
    }
}
