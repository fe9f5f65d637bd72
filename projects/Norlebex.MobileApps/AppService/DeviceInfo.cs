/*
 * Value type pairing a device identifier with a display name, offering an emptiness check and a
 * locale-independent text form for logging.
 */
using System.Globalization;

namespace Norlebex.MobileApps.AppService
{
    public struct DeviceInfo
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public bool IsEmpty()
        {
            // Empty only when both fields are null, so a default-constructed DeviceInfo counts as
            // empty.
            return Id == null && DisplayName == null;
        }

        public override string ToString()
        {
            // Invariant culture keeps the output the same on every device locale.
            return string.Format(CultureInfo.InvariantCulture, "[DeviceInfo: Id={0}, DisplayName={1}]", Id, DisplayName);
        }
    }
}
