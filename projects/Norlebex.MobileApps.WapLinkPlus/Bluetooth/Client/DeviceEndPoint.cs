namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    /// <summary>
    /// A device found by discovery: its address (Id) and the name shown to the user.
    /// </summary>
    public sealed class DeviceEndPoint
    {
        public DeviceEndPoint(string id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        public string Id { get; }

        public string DisplayName { get; }
    }
}
