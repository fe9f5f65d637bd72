using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
    /// <inheritdoc />
    public sealed class DeviceObjectGroup : IDeviceObjectGroup
    {
        /// <summary>
        /// The capture time is stored as given; no time zone or kind is checked or converted here.
        /// </summary>
        private readonly DateTime _captureTime;
        private readonly IEnumerable<IDeviceObject> _deviceObjects;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceObjectGroup"/> class.
        /// </summary>
        /// <param name="captureTime">The capture time.</param>
        /// <param name="deviceObjects">The device objects.</param>
        public DeviceObjectGroup(DateTime captureTime, IEnumerable<IDeviceObject> deviceObjects)
        {
            _captureTime = captureTime;
            // The sequence is kept by reference and not copied or checked for null, so a lazy
            // query is re-run on each enumeration of DeviceObjects.
            _deviceObjects = deviceObjects;
        }

        /// <inheritdoc />
        public DateTime CaptureTime
        {
            get { return _captureTime; }
        }

        /// <inheritdoc />
        public IEnumerable<IDeviceObject> DeviceObjects
        {
            get { return _deviceObjects; }
        }
    }
}
