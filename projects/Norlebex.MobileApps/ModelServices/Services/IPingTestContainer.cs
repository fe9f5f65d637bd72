using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Data container object responsible for communication between connection service and the calling view model.
    /// </summary>
    public interface IPingTestContainer
    {
        /// <summary>
        /// Gets the progress indicator for the current ping test container.
        /// </summary>
        IProgress<int> Progress { get; }

        /// <summary>
        /// Called when the ping test has been completed.
        /// </summary>
        /// <param name="result">Result of the ping test.</param>
        void RaiseComplete(PingTestResult result);
    }
}
