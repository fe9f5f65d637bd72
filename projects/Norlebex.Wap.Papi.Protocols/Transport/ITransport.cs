/*
 * Byte transport contract: it writes a slice of a buffer, reads at most maxLength bytes into a
 * buffer at an offset under a cancellation token, and is disposable.
 */
using System;
using System.Threading;

namespace Norlebex.Wap.Papi.Transport
{
    public interface ITransport : IDisposable
    {
        void Write(byte[] buffer, int offset, int length);
        int Read(byte[] buffer, int offset, int maxLength, CancellationToken ct);
    }
}
