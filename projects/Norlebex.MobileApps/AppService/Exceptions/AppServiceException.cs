/*
 * Exception for app service failures; its only constructor takes both a message and the causing
 * exception.
 */
using System;

namespace Norlebex.MobileApps.AppService.Exceptions
{
    public sealed class AppServiceException : Exception
    {
        public AppServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
