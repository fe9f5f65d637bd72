using System;


namespace Norlebex.MobileApps.WapLinkPlus
{
    /// <summary>
    /// Represents a communication exception with the WAP device.
    /// </summary>
    public sealed class WapLinkPlusCommunicationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WapLinkPlusCommunicationException"/> class.
        /// </summary>
        public WapLinkPlusCommunicationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WapLinkPlusCommunicationException"/> class.
        /// </summary>
        /// 
        /// <param name="message">The message the contains details of the error that occurred.</param>
        public WapLinkPlusCommunicationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WapLinkPlusCommunicationException"/> class.
        /// </summary>
        /// 
        /// <param name="message">The message the contains details of the error that occurred.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public WapLinkPlusCommunicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
