using Norlebex.MobileApps.Model;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Contains the information about relevant data about a ping test result.
    /// </summary>
    public struct PingTestResult
    {
        /// <summary>
        /// Create a failed ping test result.
        /// </summary>
        /// <returns>An instance of <see cref="PingTestResult"/> representing a failed ping test.</returns>
        public static PingTestResult CreateFail()
        {
            // The timing fields stay at 0 here, so callers must check Status before reading them.
            // A default-constructed value also has 0 timings, but its Status reads as Passed
            // because Passed is 0.
            return new PingTestResult { Status = StatusCode.Failed };
        }

        /// <summary>
        /// Create a passed ping test result.
        /// </summary>
        /// <param name="minMilliseconds">The minimum ping test speed in milliseconds.</param>
        /// <param name="avgMilliseconds">The averate ping test speed in milliseconds.</param>
        /// <param name="maxMilliseconds">The maximum ping test speed in milliseconds.</param>
        /// <returns>An instance of <see cref="PingTestResult"/> representing a passed ping test.</returns>
        public static PingTestResult CreatePass(int minMilliseconds, int avgMilliseconds, int maxMilliseconds)
        {
            // The values are stored exactly as given, with no check that min <= avg <= max or that
            // they are non-negative. For example, CreatePass(12, 18, 30) stores 12, 18 and 30.
            return new PingTestResult
            {
                MinMilliseconds = minMilliseconds,
                AvgMilliseconds = avgMilliseconds,
                MaxMilliseconds = maxMilliseconds,
                Status = StatusCode.Passed 
            };
        }

        /// <summary>
        /// Gets the minimum ping test speed in milliseconds.
        /// </summary>
        public int MinMilliseconds { get; private set; }

        /// <summary>
        /// Gets the averate ping test speed in milliseconds.
        /// </summary>
        public int AvgMilliseconds { get; private set; }

        /// <summary>
        /// Gets the maximum ping test speed in milliseconds.
        /// </summary>
        public int MaxMilliseconds { get; private set; }

        /// <summary>
        /// Gets the status code representing the <see cref="PingTestResult"/>.
        /// </summary>
        public StatusCode Status { get; private set; }

        /// <summary>
        /// Status code of the ping test.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Passed
            /// </summary>
            Passed = 0,
            /// <summary>
            /// Failed
            /// </summary>
            Failed = 1 
        }
    }
}
