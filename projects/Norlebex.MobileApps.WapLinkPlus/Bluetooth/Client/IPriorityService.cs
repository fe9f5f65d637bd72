namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    /// <summary>
    /// How urgently the Bluetooth side serves the app: Foreground while in the background, Active while in front.
    /// </summary>
    public interface IPriorityService
    {
        Priority Priority { get; set; }
    }

    public enum Priority
    {
        Foreground,
        Active
    }
}
