using System.Globalization;

namespace Norlebex.MobileApps.Infrastructure.Environment
{
    /// <summary>
    /// This app is the remote control app; the device culture is the phone's current culture.
    /// </summary>
    public sealed class ApplicationEnvironment : IApplicationEnvironment, IDeviceEnvironmentInfo
    {
        public ApplicationTypeIdentifier ApplicationTypeIdentifier => ApplicationTypeIdentifier.RemoteApp;

        public IDeviceEnvironmentInfo DeviceEnvironmentInfo => this;

        public CultureInfo DeviceCulture => CultureInfo.CurrentCulture;
    }
}
