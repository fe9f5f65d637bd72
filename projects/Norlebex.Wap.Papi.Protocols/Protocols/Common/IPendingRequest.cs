/*
 * Handle for a request whose answer comes later. A caller can block with or without a timeout,
 * cancel it with an exception, and fetch the result through the scalar or void variant.
 */
using System;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public interface IPendingRequest
    {
        bool Wait(int timeoutMs);
        void Wait();
        void Cancel(Exception reason);
    }

    public interface IPendingScalarRequest<ValueT> : IPendingRequest
    {
        ValueT Get();
    }

    public interface IPendingVoidRequest : IPendingRequest
    {
        void Get();
    }
}
