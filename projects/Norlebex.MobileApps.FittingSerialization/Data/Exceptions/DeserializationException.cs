/*
 * Exception carrying a message and the exception that caused it; its one constructor takes both.
 */
using System;

namespace Norlebex.MobileApps.FittingSerialization.Data.Exceptions
{
    public class DeserializationException : Exception
    {
        public DeserializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
