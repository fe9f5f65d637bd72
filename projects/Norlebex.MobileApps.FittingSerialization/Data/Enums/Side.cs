/*
 * The two ear sides; Left is zero and so the default.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum Side
    {
        Left,
        Right
    }
}
