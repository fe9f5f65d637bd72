namespace Norlebex.MobileApps.Model.RemoteControl.Configuration
{
    /// <summary>
    /// What the advanced remote control adjusts on a CROS system (remoteControlAdvancedMode in attrs.xml).
    /// </summary>
    public enum RemoteControlAdvancedMode
    {
        Volume = 1,
        Balance = 2
    }
}
