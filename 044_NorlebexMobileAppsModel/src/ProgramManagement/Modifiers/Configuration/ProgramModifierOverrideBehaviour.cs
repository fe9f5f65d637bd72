/*
 * Flags for overriding modifier state; values combine bitwise, and None means no override.
 */
using System;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    [Flags]
    public enum ProgramModifierOverrideBehaviour
    {
        None = 0,
        UseCrosActionSide = 1
    }
}
