/*
 * Directional zoom settings, explicitly numbered, with Undefined at zero as the unset default.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum ZoomPosition
    {
        Undefined   = 0,
        Auto        = 1,
        Left        = 2,
        Right       = 3,
        Front       = 4,
        Back        = 5,
        Neutral = 6
    }
}
