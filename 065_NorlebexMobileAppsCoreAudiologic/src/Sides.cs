/*
 * Side set: none, one or both, numbered 0 to 3.
 */
namespace Norlebex.MobileApps.Core.Audiological.Shared.Common
{
    public enum Sides
    {
        NotSet = 0,
        Left = 1,
        Right = 2,
        Both = 3
    }
}
