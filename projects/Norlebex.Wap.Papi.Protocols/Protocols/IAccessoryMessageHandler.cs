/*
 * Handling hooks for the three accessory setter requests and their responses. Each hook returns a
 * bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryMessageHandler
    {
        #region Requests
        bool TryHandleSetUniqueIdReq(Accessory.SetUniqueIdReq msg);
        bool TryHandleSetAccTypeVersionReq(Accessory.SetAccTypeVersionReq msg);
        bool TryHandleSetSerialNumberCustomReq(Accessory.SetSerialNumberCustomReq msg);
        #endregion

        #region Responses
        /// <summary>
        /// The response hooks mirror the request hooks one to one, in the same order.
        /// </summary>
        bool TryHandleSetUniqueIdRsp(Accessory.SetUniqueIdRsp msg);
        bool TryHandleSetAccTypeVersionRsp(Accessory.SetAccTypeVersionRsp msg);
        bool TryHandleSetSerialNumberCustomRsp(Accessory.SetSerialNumberCustomRsp msg);
        #endregion
    }
}
