/*
 * Per-message hooks for the test-app protocol, one per message type, each returning a bool in the
 * Try style.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface ITestAppMessageHandler
    {
        bool TryHandleCheckStateReq(TestApp.CheckStateReq msg);
        bool TryHandleCheckStateRsp(TestApp.CheckStateRsp msg);
        bool TryHandleStateEnteredInd(TestApp.StateEnteredInd msg);
    }
}
