/*
 * Declares a factory that builds communication exceptions from a message and an optional inner
 * exception.
 */
using System;

namespace Norlebex.Wap.Papi.Lib
{
    public interface IExceptionFactory
    {
        Exception CreateCommunicationException(string message, Exception inner = null);
    }
}
