using System;

namespace Norlebex.Wap.Papi.Lib
{
    /// <summary>
    /// Provides utility functions to invoke callbacks while catching exceptions.
    /// </summary>
    /// <remarks>
    /// <para>
    /// An exception that is raised while invoking a callback (that was provided by library consumers) is silently ignored.
    /// In order to remain able to debug these errors and for logging purposes,
    /// the exception is reported using the log instance's warning interface.
    /// </para>
    /// </remarks>
    public static class SafeCallbackHelper
    {
        /// <summary>
        /// Invokes an action, catching any exception raised in the process.
        /// </summary>
        /// <param name="log">Used for logging purposes.</param>
        /// <param name="action">Action to invoke.</param>
        public static void Invoke(ILog log, Action action)
        {
            Guard.ArgumentNotNull(log, "log");
            Guard.ArgumentNotNull(action, "action");

            try
            {
                // Any exception thrown by the callback is logged as a warning and swallowed, so a
                // faulty consumer cannot stop the caller.
                action();
            }
            catch (Exception e)
            {
                log.Warn("callback invocation failed", e);
            }
        }


        /// <summary>
        /// Invokes an event handler, catching any exception raised in the process.
        /// </summary>
        /// <param name="handler">Event handler to invoke.</param>
        /// <param name="log">Used for logging purposes.</param>
        /// <param name="sender">Passed as value only to the callback.</param>
        /// <param name="ea">Passed as value only to the callback.</param>
        public static void Notify(EventHandler handler, ILog log, object sender, EventArgs ea)
        {
            Guard.ArgumentNotNull(log, "log");

            // A handler with no subscribers is null; it is skipped rather than invoked.
            if (handler != null)
            {
                try
                {
                    handler(sender, ea);
                }
                catch (Exception e)
                {
                    log.Warn("event handler invocation failed", e);
                }
            }
        }


        /// <summary>
        /// Invokes an event handler, catching any exception raised in the process.
        /// </summary>
        /// <param name="handler">Event handler to invoke.</param>
        /// <param name="log">Used for logging purposes.</param>
        /// <param name="sender">Passed as value only to the callback.</param>
        /// <param name="eventArgs">Passed as value only to the callback.</param>
        public static void Notify<T>(this EventHandler<T> handler, ILog log, object sender, T eventArgs) where T : EventArgs
        {
            Guard.ArgumentNotNull(log, "log");

            if (handler != null)
            {
                try
                {
                    handler(sender, eventArgs);
                }
                catch (Exception e)
                {
                    log.Warn("event handler invocation failed", e);
                }
            }
        }
    }
}
