/*
 * Declares callbacks a message reader raises for messages on a link id, messages tagged with an
 * application version, and lost connection.
 */
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.LinkLayer
{
    public interface IMessageReaderCallbacks
    {
        void WapLinkPlusMessageReceived(byte linkId, IStreamReader payload);

        void WapLinkMessageReceived(byte appVersion, IStreamReader payload);

        void ConnectionLost();
    }
}
