/*
 * Responding side of the test-app protocol. It receives check-state requests through callbacks,
 * answers with a success flag tied to the request's sequenceId, and announces entered states
 * without any sequenceId.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface ITestAppSlave : IProtocolCtrl
    {
        void SendCheckStateRsp(ushort sequenceId,
            bool Success);
        void SendStateEnteredInd(TestApp.TestState State);
    }

    public interface ITestAppSlaveCallbacks : IProtocolCtrlCallbacks
    {
        void CheckStateReq(ITestAppSlave sender, TestApp.CheckStateReq msg);
    }
}
