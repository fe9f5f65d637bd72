/*
 * Names streamer buttons with only two values: each alias equals Main (0) or Connect (1), so
 * aliases compare equal.
 */
namespace Norlebex.MobileApps.ProductCatalog.Streamer
{
    public enum StreamerButton
    {
        Main,
        Connect,
        NONE = Main,
        Volume = Connect,
        PreviousButton = Main,
        NextButton = Connect,
        Call = Main,
        End = Connect,
        Function = Connect,
        LeftPress = Main,
        RightPress = Connect
    }
}
