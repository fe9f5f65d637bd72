/*
 * Exception carrying a message and an inner cause, built only through its single two-argument
 * constructor.
 */
using System;

namespace Norlebex.MobileApps.FittingSerialization.Data.Exceptions
{
    public class VersionNotFoundException : Exception
    {
        public VersionNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
