/*
 * Implements IExceptionFactory so that the communication exceptions it creates are
 * WapLinkPlusCommunicationException instances carrying the given message and inner exception.
 */
using System;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.MobileApps.WapLinkPlus
{
    public sealed class ExceptionFactory : IExceptionFactory
    {
        public Exception CreateCommunicationException(string message, Exception inner = null)
        {
            return new WapLinkPlusCommunicationException(message, inner);
        }
    }
}
