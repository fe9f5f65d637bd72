namespace Norlebex.MobileApps.Analytics
{
    /// <summary>
    /// Two names stand for each level (the analytics configuration's and the subsystem integrator's).
    /// </summary>
    public enum LogLevel
    {
        Disabled,
        Minimum,
        Full,
        Debug,
        None = Disabled,
        Minimal = Minimum,
        Normal = Full,
        Critical = Debug
    }
}
