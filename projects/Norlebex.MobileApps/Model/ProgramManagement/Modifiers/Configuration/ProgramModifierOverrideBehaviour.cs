using System;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    /// <summary>
    /// Describes the override behaviour of a program modifier configuration
    /// </summary>
    [Flags]
    public enum ProgramModifierOverrideBehaviour
    {
        /// <summary>
        /// The program modifier should not be overriden.
        /// </summary>
        None = 0,

        /// <summary>
        /// The program modifier is able to use the cros action side
        /// </summary>
        UseCrosActionSide = 1,
    }
}
