/*
 * Handling hooks for the configuration read messages and the write-session messages, split into
 * requests and responses. Each hook returns a bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IConfigMessageHandler
    {
        #region Requests
        bool TryHandleReadItemReq(Config.ReadItemReq msg);
        /// <summary>
        /// Begin, item and end arrive as separate hooks, and nothing in this interface links them
        /// into one session.
        /// </summary>
        bool TryHandleWriteBeginReq(Config.WriteBeginReq msg);
        bool TryHandleWriteItemReq(Config.WriteItemReq msg);
        bool TryHandleWriteEndReq(Config.WriteEndReq msg);
        #endregion

        #region Responses
        bool TryHandleReadItemRsp(Config.ReadItemRsp msg);
        bool TryHandleWriteBeginRsp(Config.WriteBeginRsp msg);
        bool TryHandleWriteItemRsp(Config.WriteItemRsp msg);
        bool TryHandleWriteEndRsp(Config.WriteEndRsp msg);
        #endregion
    }
}
