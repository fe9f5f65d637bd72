/*
 * Program slots numbered implicitly: Unknown is 0, Auto is 1, and Manual01 to Manual16 are 2 to
 * 17, so inserting a member shifts every later value.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum ProgramId
    { 
        Unknown = 0,
        Auto,
        Manual01,
        Manual02,
        Manual03,
        Manual04,
        Manual05,
        Manual06,
        Manual07,
        Manual08,
        Manual09,
        Manual10,
        Manual11,
        Manual12,
        Manual13,
        Manual14,
        Manual15,
        Manual16,
    }
}
