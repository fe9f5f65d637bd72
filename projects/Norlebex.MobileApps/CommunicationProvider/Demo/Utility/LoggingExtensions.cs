/*
 * Provides debug-level logging that demo members use to record the call they simulated.
 * CallerMemberName fills in the calling member's name. For example, Disconnect logs "Demo mode:
 * just simulated: Disconnect", and a property getter logs the property's name.
 */
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Utility
{
    public static class LoggingExtensions
    {
        public static void LogDemoAction(this object source, [CallerMemberName] string callerName = "")
        {
            LogService.Log(source, LogSeverity.Debug, "Demo mode: just simulated: {0}", callerName, default(CallerInformationSeparator));
        }

        /// <summary>
        /// Overload that adds the given ActionSide value to the message through the second
        /// placeholder, after the caller's name.
        /// </summary>
        public static void LogDemoAction(this object source, ActionSide actionSide, [CallerMemberName] string callerName = "")
        {
            LogService.Log(source, LogSeverity.Debug, "Demo mode: just simulated: {0} on ActionSide.{1}", callerName, actionSide, default(CallerInformationSeparator));
        }
    }
}
