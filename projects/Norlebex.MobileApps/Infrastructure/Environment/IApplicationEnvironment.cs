/*
 * Exposes which application type is running and information about the device environment, namely
 * the device culture.
 */
using System.Globalization;

namespace Norlebex.MobileApps.Infrastructure.Environment
{
    public interface IApplicationEnvironment
    {
        ApplicationTypeIdentifier ApplicationTypeIdentifier { get; }

        IDeviceEnvironmentInfo DeviceEnvironmentInfo { get; }
    }

    public interface IDeviceEnvironmentInfo
    {
        CultureInfo DeviceCulture { get; }
    }
}
