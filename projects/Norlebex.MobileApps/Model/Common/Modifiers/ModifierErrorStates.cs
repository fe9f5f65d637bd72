/*
 * Flag set of modifier error states whose values can be combined; DataNotAvailable,
 * HardwareNotAvailable and IsError share the Unsupported bit.
 */
using System;

namespace Norlebex.MobileApps.Model.Common.Modifiers
{
    [Flags]
    public enum ModifierErrorStates
    {
        None = 0,
        NotConnected = 1 << 0,
        Unsupported = 1 << 1,
        RelayOffline = 1 << 2,
        DataNotAvailable = Unsupported,
        HardwareNotAvailable = Unsupported,
        IsError = Unsupported
    }
}
