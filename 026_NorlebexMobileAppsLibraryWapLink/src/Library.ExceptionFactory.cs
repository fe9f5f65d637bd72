namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using System;

    using Norlebex.Wap.Papi.Lib;

    /// <summary>
    /// The exception factory implementation for PAPI.
    /// </summary>
    /// <seealso cref="Norlebex.Wap.Papi.Lib.IExceptionFactory" />
    public sealed class ExceptionFactory : IExceptionFactory
    {
        /// <summary>
        /// Creates the communication exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        /// <returns>
        /// An exception.
        /// </returns>
        public Exception CreateCommunicationException(string message, Exception inner = null)
        {
            // The protocol library calls this to create its communication errors, so they reach
            // the app as WapLinkPlusCommunicationException.
            return new WapLinkPlusCommunicationException(message, inner);
        }
    }
}
