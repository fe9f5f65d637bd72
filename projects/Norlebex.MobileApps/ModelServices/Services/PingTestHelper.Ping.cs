/*
 * Runs the ping test: ten timed pings over the device connection with progress reports, then a
 * pass result with minimum, average and maximum milliseconds. If any ping throws, the result is a
 * fail. The container receives the result, and afterwards PingTestCompleted fires.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed partial class PingTestHelper
    {
        private const int PingCount = 10;

        private Task PerformTest()
        {
            var task = PingAsync();
            // The continuation runs after PingAsync finishes, which is after RaiseComplete,
            // whether the test passed or failed.
            task.ContinueWith(t => PingTestCompleted.Notify(this, EventArgs.Empty));
            return task;
        }

        private async Task PingAsync()
        {
            var result = PingTestResult.CreateFail();
            try
            {
                var times = new List<int>();
                var stopwatch = new Stopwatch();
                for (var i = 0; i < PingCount; i++)
                {
                    stopwatch.Restart();
                    await _deviceConnection.PingAsync();
                    times.Add((int)stopwatch.ElapsedMilliseconds);
                    // Percent done: 10 after the first ping, 100 after the tenth.
                    _container.Progress.Report((i + 1) * 100 / PingCount);
                }

                // The average is truncated: times of 12 and 15 give 13.5, reported as 13.
                result = PingTestResult.CreatePass(times.Min(), (int)times.Average(), times.Max());
            }
            catch (Exception e)
            {
                // Any exception leaves the fail result in place; progress already reported stays
                // as it was.
                LogService.Log(this, LogSeverity.Warning, "Ping test failed: {0}", e);
            }

            _container.RaiseComplete(result);
        }
    }
}
