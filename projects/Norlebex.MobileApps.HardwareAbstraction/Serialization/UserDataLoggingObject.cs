using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Object number 64736 is fixed for this record.
    /// </summary>
    public class UserDataLoggingObject : DeviceObjectBase
    {
        /// <summary>
        /// Only UserDataLogging has object id 64736.
        /// </summary>
        public UserDataLoggingObject(UInt16 bootCount, UInt32 loggedSecondsSinceLastReset)
            : base(64736)
        {
            // BootCount is a UInt16, so it holds at most 65535 boots; any wrap happens before the
            // value reaches this constructor.
            BootCount = bootCount;
            // Power save time is not separated out here, so the seconds include it.
            LoggedSecondsSinceLastReset = loggedSecondsSinceLastReset;
        }

        /// <summary>
        /// UINT_16 = no. of device boots.
        /// </summary>
        public UInt16 BootCount { get; private set; }

        /// <summary>
        /// UINT_32 = seconds since reset.
        /// Number of seconds device has been counting since last reset.
        /// We do assume, that the logging does not check, if the device is doing something. Therefore, it is not taking the power save mode into account. So, the seconds are counted in power save mode time as well. The distinction between power save mode time and hear time has to be done in the fitting app.
        /// [Instrumenter] Cumulated power on time since hardware reset (including boot) [h:m:s].
        /// </summary>
        public UInt32 LoggedSecondsSinceLastReset { get; private set; }
    }
}
