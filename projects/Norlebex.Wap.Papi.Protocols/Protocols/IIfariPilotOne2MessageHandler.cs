/*
 * Declares a bool-returning TryHandle method for each PilotOne2 request and each of the matching
 * responses.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariPilotOne2;
    
    public interface IIfariPilotOne2MessageHandler
    {
        bool TryHandleEnableButtonTestModeReq(EnableButtonTestModeReq msg);
        bool TryHandleGetButtonPressStateReq(GetButtonPressStateReq msg);
        bool TryHandleLedTestModeReq(LedTestModeReq msg);

        /// <summary>
        /// Each response handler pairs with the request handler of the same name above.
        /// </summary>
        bool TryHandleEnableButtonTestModeRsp(EnableButtonTestModeRsp msg);
        bool TryHandleGetButtonPressStateRsp(GetButtonPressStateRsp msg);
        bool TryHandleLedTestModeRsp(LedTestModeRsp msg);
    }
}
