/*
 * Declares the link layer's write side: buffer sizes, opening and closing a per-client message
 * write, and tearing down a client with a timeout.
 */
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols;

// namespace for WAP over IP layer
namespace Norlebex.Wap.Papi.LinkLayer
{
    public interface ILinkLayer
    {
        int ReadBufferSize { get; }

        int WriteBufferSize { get; }

        IStreamWriter WriteBegin(ILinkLayerClient client, uint length);

        void WriteEnd();

        void TearDown(ILinkLayerClient client, int timeout);
    }
}
