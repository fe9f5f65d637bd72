/*
 * Kinds of device pairing a fitting can record; Unknown is the zero default.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum HiAssignmentType
    {
        Unknown,
        Monaural,
        Binaural,
        Cros,
        Incompatible
    }
}
