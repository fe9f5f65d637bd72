using System;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.Core.Threading {
    /// <summary>
    /// Creates <see cref="Task"/> objects and provides access to associated properties.
    /// </summary>
    public interface ITaskFactory {
        #region Methods

        /// <summary>
        /// Overloads mirror Task.Delay: a TimeSpan or millisecond form, each with an optional
        /// cancellation token.
        /// </summary>
        Task CreateDelay(TimeSpan delay);

        Task CreateDelay(TimeSpan delay, CancellationToken cancellationToken);

        Task CreateDelay(int millisecondsDelay);

        Task CreateDelay(int millisecondsDelay, CancellationToken cancellationToken);

        #endregion
    }
}
