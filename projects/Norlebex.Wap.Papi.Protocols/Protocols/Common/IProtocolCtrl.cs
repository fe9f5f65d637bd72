/*
 * Common control surface of protocol endpoints: a running flag with a change event, a teardown
 * bounded by a timeout, and registration and removal of callback objects.
 */
using System;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    public interface IProtocolCtrl
    {
        event EventHandler<RunningChangedEventArgs> IsRunningChanged;
        bool IsRunning { get; }
        void TearDown(int timeout);

        void RegisterCallbacks(IProtocolCtrlCallbacks callbacks);
        void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks);
    }
}
