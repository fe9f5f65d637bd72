using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Allows the inserting the container that holds the ping test implementation.
    /// </summary>
    public sealed partial class PingTestHelper
    {
        /// <summary>
        /// Start and the state checks depend only on _task: null means not yet started, non-null
        /// means started once, so a helper can run its test at most one time.
        /// </summary>
        private readonly IPingTestContainer _container;
        private readonly IDeviceConnection _deviceConnection;
        private Task _task;
        /// <summary>
        /// Shared helper built by the private constructor; its task is already complete, so
        /// CanStart is false and Start always throws on it.
        /// </summary>
        private static readonly PingTestHelper NullInstanceBacking = new PingTestHelper();

        /// <summary>
        /// Initializes a new instance of the <see cref="PingTestHelper" /> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        /// <param name="container">The ping test container.</param>
        public PingTestHelper(IDeviceConnection deviceConnection, IPingTestContainer container)
        {
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, nameof(deviceConnection));
            _container = Guard.ArgumentNotNull(container, nameof(container));

            // Null here is what makes CanStart true; assigning any task before Start would block
            // the one permitted run.
            _task = null;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="PingTestHelper"/> class from being created.
        /// </summary>
        private PingTestHelper()
        {
            // A finished task makes this instance report IsComplete as true and CanStart as false,
            // with no device connection or container behind it.
            _task = Task.FromResult(0);
        }

        /// <summary>
        /// Gets the zero instance.
        /// </summary>
        public static PingTestHelper NullInstance => NullInstanceBacking;

        /// <summary>
        /// Schedules the ping test on the hearing instrument.
        /// </summary>
        public void Start()
        {
            // A second call throws even when the first test has finished, because _task is never
            // reset to null.
            if (!CanStart)
            {
                throw new InvalidOperationException("Cannot restart ping test.");
            }

            // The task is stored without awaiting, so Start returns at once; callers poll
            // IsComplete to find out when it ends.
            _task = PerformTest();
        }

        /// <summary>
        /// Gets a value indicating whether the ping test can be started.
        /// </summary>
        public bool CanStart => _task == null;

        /// <summary>
        /// Gets a value indicating whether the background task is complete.
        /// </summary>
        public bool IsComplete => _task != null && _task.IsCompleted;

        /// <summary>
        /// Occurs when the ping test is completed.
        /// </summary>
        public event EventHandler PingTestCompleted;
    }
}
