using System;
using System.IO;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    /// <summary>
    /// A byte stream to a device that reports when the connection to the device is gone.
    /// </summary>
    public abstract class DeviceStream : Stream
    {
        public abstract event EventHandler Disconnected;
    }
}
