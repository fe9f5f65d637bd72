/*
 * Implements ITaskFactory by passing each call straight to Task.Delay; ProjectConfigurator
 * registers it as the singleton ITaskFactory.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.Core.Threading {
    /// <summary>
    /// Implementation of the <see cref="ITaskFactory"/> interface.
    /// </summary>
    public class TaskFactory : ITaskFactory {
        public TaskFactory() { }

        public Task CreateDelay(TimeSpan delay) {
            return Task.Delay(delay);
        }

        public Task CreateDelay(TimeSpan delay, CancellationToken cancellationToken) {
            // The returned task ends canceled if the token is canceled before the delay elapses.
            return Task.Delay(delay, cancellationToken);
        }

        public Task CreateDelay(int millisecondsDelay) {
            // A value of -1 waits indefinitely.
            return Task.Delay(millisecondsDelay);
        }

        public Task CreateDelay(int millisecondsDelay, CancellationToken cancellationToken) {
            return Task.Delay(millisecondsDelay, cancellationToken);
        }
    }
}
