/*
 * Bit flags that restrict a feature; None is zero, so flags combine with bitwise OR.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    [System.Flags]
    public enum HiFeatureConstraints
    {
        None = 0,
        BinaurallySynced = 1
    }
}
