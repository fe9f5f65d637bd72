/*
 * Declares a bool-returning TryHandle method for each of the three ComPilot2 requests and each of
 * their three responses.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariComPilot2;
    
    public interface IIfariComPilot2MessageHandler
    {
        bool TryHandleEnableButtonTestModeReq(EnableButtonTestModeReq msg);
        bool TryHandleGetButtonPressStateReq(GetButtonPressStateReq msg);
        bool TryHandleLedTestReq(LedTestReq msg);

        /// <summary>
        /// Each response handler mirrors the request handler of the same name listed above.
        /// </summary>
        bool TryHandleEnableButtonTestModeRsp(EnableButtonTestModeRsp msg);
        bool TryHandleGetButtonPressStateRsp(GetButtonPressStateRsp msg);
        bool TryHandleLedTestRsp(LedTestRsp msg);
    }
}
