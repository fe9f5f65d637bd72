/*
 * Second sealed exception type with the same constructors, distinct so a catch clause can tell it
 * apart from the other.
 */
using System;

namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    public sealed class WapLinkPlusException : Exception
    {
        /// <summary>
        /// With no message given, Exception supplies its default text.
        /// </summary>
        public WapLinkPlusException()
        {
        }

        public WapLinkPlusException(string message) : base(message)
        {
        }

        public WapLinkPlusException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
