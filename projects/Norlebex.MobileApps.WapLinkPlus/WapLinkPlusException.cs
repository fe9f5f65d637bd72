/*
 * An exception type whose constructors only pass the message and inner exception to Exception,
 * adding no state.
 */
using System;

namespace Norlebex.MobileApps.WapLinkPlus
{
    /// <summary>
    /// Basic WAP Link Plus exception
    /// </summary>
    public class WapLinkPlusException : Exception
    {
        #region Constructors

        public WapLinkPlusException() {}
        public WapLinkPlusException(string message) : base(message) {}
        /// <summary>
        /// The cause is kept in InnerException, so a lower-level failure can be wrapped without
        /// being lost.
        /// </summary>
        public WapLinkPlusException(string message, Exception innerException ) : base(message, innerException) {}
        
        #endregion
    }
}
