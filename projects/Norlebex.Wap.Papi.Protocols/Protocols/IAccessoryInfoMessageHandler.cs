/*
 * Handling hooks for the accessory info and description requests and their responses. Each hook
 * returns a bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryInfoMessageHandler
    {
        #region Requests
        bool TryHandleAccInfoReq(AccessoryInfo.AccInfoReq msg);
        bool TryHandleAccDescrReq(AccessoryInfo.AccDescrReq msg);
        #endregion

        #region Responses
        bool TryHandleAccInfoRsp(AccessoryInfo.AccInfoRsp msg);
        bool TryHandleAccDescrRsp(AccessoryInfo.AccDescrRsp msg);
        #endregion
    }
}
