using Norlebex.MobileApps.Model.Common.Modifiers;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// A modifier that belongs to a program.
    /// </summary>
    public interface IProgramModifier : IModifier
    {
    }
}
