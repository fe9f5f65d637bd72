/*
 * Kind of change made to a program collection; None is the zero default.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement
{
    public enum ProgramCollectionChangedAction
    {
        None = 0,
        Add = 1,
        Remove = 2,
        Reset = 3,
        Update = 4
    }
}
