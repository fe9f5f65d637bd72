using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

namespace Norlebex.MobileApps.Tests.Helpers
{
    /// <summary>
    /// Runs each start of the app in a test in a process of its own, as the app runs on a phone: its screens keep view
    /// models in static fields, which a second app in the same process would share with the first.
    /// </summary>
    public static class Isolated
    {
        private const string Variable = "REMOTE_CONTROL_ISOLATED_TEST";
        private const string DataVariable = "REMOTE_CONTROL_ISOLATED_TEST_DATA";

        /// <summary>A folder that the starts of one test share (for the app's preferences).</summary>
        public static string Data => Environment.GetEnvironmentVariable(DataVariable);

        public static void Run(Action body, [CallerMemberName] string test = null) => Run(test, body);

        public static void Run(string test, params Action[] starts)
        {
            var type = starts[0].Method.DeclaringType;
            while (type.IsDefined(typeof(CompilerGeneratedAttribute)))
            {
                type = type.DeclaringType;
            }

            var current = Environment.GetEnvironmentVariable(Variable);
            if (current != null && current.StartsWith(type.FullName + "." + test + "#", StringComparison.Ordinal))
            {
                starts[int.Parse(current.Substring(current.IndexOf('#') + 1))]();
                return;
            }

            var data = System.IO.Directory.CreateTempSubdirectory("remote-control").FullName;
            for (var i = 0; i < starts.Length; i++)
            {
                var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
                foreach (var argument in new[] { "exec", typeof(Isolated).Assembly.Location, type.FullName, test })
                {
                    start.ArgumentList.Add(argument);
                }

                start.Environment[Variable] = type.FullName + "." + test + "#" + i;
                start.Environment[DataVariable] = data;
                using (var process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    var error = process.StandardError.ReadToEndAsync();
                    Assert.True(process.WaitForExit(180000), test + " did not end");
                    Assert.True(process.ExitCode == 0, error.Result + Tail(output.Result));
                }
            }

            System.IO.Directory.Delete(data, true);
        }

        private static string Tail(string text) => text.Length > 20000 ? text.Substring(text.Length - 20000) : text;

        /// <summary>The isolated process: runs the named test method.</summary>
        public static int Main(string[] args)
        {
            var type = typeof(Isolated).Assembly.GetType(args[0]);
            try
            {
                type.GetMethod(args[1]).Invoke(Activator.CreateInstance(type), null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }
    }
}
