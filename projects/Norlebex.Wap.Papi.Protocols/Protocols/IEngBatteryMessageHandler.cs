/*
 * Handling hooks for the battery info and counters requests and their responses. Each returns a
 * bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBatteryMessageHandler
    {
        #region Requests
        bool TryHandleGetInfoReq(EngBattery.GetInfoReq msg);
        bool TryHandleGetCountersReq(EngBattery.GetCountersReq msg);
        #endregion

        #region Responses
        bool TryHandleGetInfoRsp(EngBattery.GetInfoRsp msg);
        bool TryHandleGetCountersRsp(EngBattery.GetCountersRsp msg);
        #endregion
    }
}
