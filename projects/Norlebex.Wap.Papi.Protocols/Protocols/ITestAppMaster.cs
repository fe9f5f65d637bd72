/*
 * Controller side of the test-app protocol. It sends a check-state request for a TestState through
 * a pending handle, and it receives state-entered indications through callbacks.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface ITestAppMaster : IProtocolCtrl
    {
        IPendingScalarRequest<TestApp.CheckStateRsp> SendCheckStateReq(int timeout,
            TestApp.TestState State);
    }

    public interface ITestAppMasterCallbacks : IProtocolCtrlCallbacks
    {
        void StateEnteredInd(ITestAppMaster sender, TestApp.StateEnteredInd msg);
    }
}
