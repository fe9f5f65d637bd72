namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    using System;

    /// <summary>
    /// The platform exception thrown by the RemoteControlAppBlob.
    /// </summary>
    public class RcAppBlobException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RcAppBlobException"/> class.
        /// </summary>
        public RcAppBlobException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RcAppBlobException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public RcAppBlobException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RcAppBlobException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public RcAppBlobException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }
    }
}
