/*
 * Handling hooks for the custom action execute request and its response; each returns whether it
 * handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface ICustomActionMessageHandler
    {
        #region Requests
        bool TryHandleExecuteReq(CustomAction.ExecuteReq msg);
        #endregion

        #region Responses
        bool TryHandleExecuteRsp(CustomAction.ExecuteRsp msg);
        #endregion
    }
}
