namespace Norlebex.MobileApps.Core.Logging
{
    /// <summary>
    /// Passed among a log call's arguments: the arguments before it fill the format, the one after it names the calling member.
    /// </summary>
    public struct CallerInformationSeparator
    {
    }
}
