/*
 * Wraps a progress reporter and a completion event for a ping test: progress values reach the
 * callback given at construction, and RaiseComplete raises PingTestDone with the result.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class PingTestContainer : IPingTestContainer
    {
        public event EventHandler<EventArgs<PingTestResult>> PingTestDone;

        private readonly Progress<int> _progress;

        public PingTestContainer(Action<int> progressCallback)
        {
            // Progress<T> posts each report to the synchronization context current when it is
            // constructed, so the callback runs there and not on the reporting thread.
            _progress = new Progress<int>(progressCallback);
        }

        public IProgress<int> Progress
        {
            get
            {
                return _progress;
            }
        }

        public void RaiseComplete(PingTestResult result)
        {
            PingTestDone.Notify(this, new EventArgs<PingTestResult>(result));
        }
    }
}
