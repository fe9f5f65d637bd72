/*
 * Names exactly one side: Left as 0, Right as 1.
 */
namespace Norlebex.MobileApps.Core.Audiological.Shared.Common
{
    public enum Side
    {
        Left = 0,
        Right = 1
    }
}
