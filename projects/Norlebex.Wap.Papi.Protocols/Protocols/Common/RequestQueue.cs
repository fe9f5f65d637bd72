using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.Lib;


namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// Encapsulates request queueing logic.
    /// </summary>
    /// <remarks>
    /// Idea: every message to be sent via a messaging protocol gets a sequence ID.
    /// In this case, it is handled by this queue instance.
    /// 
    /// Thread B wants to create a new request Request:
    /// 1. acquire a private lock on the request dictionary
    /// 
    /// 2. With above lock: remove all completed requests and look if there
    ///    is still a request with (what would be) "our" sequence ID.
    /// 
    /// 3. Without the lock: if there was such a request,
    ///    wait for it to complete (timeout or success).
    /// 
    /// 4. With the lock acquired again: create a new request object Request
    ///    and add it to the request dictionary,
    ///    overwriting the previous entry.
    /// 
    /// 
    /// Thread A receives the completion indication:
    /// 1. Acquire the private request dictionary lock.
    /// 2. Look up the request.
    /// 3. Call the given setter for the request.
    /// 4. If the setter asks for it, remove the request from the dictionary
    /// -> releases the dictionary lock at last.
    /// </remarks>
    public class RequestQueue<RequestT> where RequestT : class, IPendingRequest
    {
        /// <summary>
        /// Holds at most one live request per sequence ID; the dictionary object also serves as the
        /// queue lock.
        /// </summary>
        private readonly Dictionary<ushort, RequestT> _requests = new Dictionary<ushort, RequestT>();

        public int QueueSize
        {
            get
            {
                lock (_requests)
                {
                    return _requests.Count;
                }
            }
        }

        /// <summary>
        /// Creates a request and waits for all previous requests
        /// with the given sequence ID to complete (timeout or success).
        /// </summary>
        public RequestT Start(ushort sequenceId, Func<RequestT> factory)
        {
            Guard.ArgumentNotNull(factory, "factory");

            RequestT previousRequest;
            // Wait(0) on a request that is past its deadline times it out here, so expired
            // requests are also pruned.
            lock (_requests)
            {
                // remove all already completed requests
                // so the memory can be freed.
                foreach (var seqId in _requests.Where(kvp => kvp.Value.Wait(0)).Select(kvp => kvp.Key).ToArray())
                {
                    _requests.Remove(seqId);
                }

                _requests.TryGetValue(sequenceId, out previousRequest);
            }

            // wait no longer under requests lock so that
            // the previous request can complete.
            // (it will remove itself upon completion the next time
            //  somebody wants to start a request)
            if(previousRequest != null)
                previousRequest.Wait();
            
            // create request (potentially runs to time out time immediately)
            lock (_requests)
            {
                // Another thread may have started a request on the same ID while the lock was
                // released; that entry is overwritten.
                _requests.Remove(sequenceId);
                return _requests[sequenceId] = factory();
            }
        }

        /// <summary>
        /// Sets a given pending request with the missing exchanged data.
        /// </summary>
        public bool Set(ushort sequenceId, Func<RequestT, bool> setter)
        {
            Guard.ArgumentNotNull(setter, "setter");

            RequestT req;
            lock (_requests)
            {
                if (_requests.TryGetValue(sequenceId, out req))
                {
                    // The setter runs under the queue lock, so it must not block or call back into
                    // this queue.
                    var removeFromQueue = setter(req);
                    if (removeFromQueue)
                        _requests.Remove(sequenceId);

                    return true;
                }
                else
                {
                    // No request is waiting on this ID, for example because it was already
                    // completed and pruned, or cancelled.
                    return false;
                }
            }
        }


        /// <summary>
        /// Makes sure all pending requests get informed about any message
        /// exchange / connection / protocol operations errors.
        /// </summary>
        /// <param name="reason">the pending requests are completed with this given exception</param>
        public void Cancel(Exception reason)
        {
            Guard.ArgumentNotNull(reason, "reason");

            lock (_requests)
            {
                // cancel all pending requests
                foreach (var request in _requests.Values)
                {
                    request.Cancel(reason);
                }

                // remove all canceled requests from queue, they are not going to be successful any longer.
                _requests.Clear();
            }
        }
    }
}
