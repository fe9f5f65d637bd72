/*
 * Lists which program modifier types may be mapped into the modifier of an unknown toggle program,
 * as seven configuration items that differ only in their modifier type argument; each item carries
 * the HardAndSoft reset mode and the UseCrosActionSide override behaviour.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram
{
    /// <summary>
    /// Represents the default program modifier configuration for a unknown toggle program.
    /// </summary>
    public sealed class UnknownToggleProgramModifierConfiguration : IUnknownToggleProgramModifierConfiguration
    {
        /// <summary>
        /// Provides an enumeration of a toggle program modifier configuration items that are allowed to map program modifiers into this program modifier.
        /// </summary>
        public IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers
        {
            // The getter is an iterator, so every enumeration runs the body again and builds new
            // item objects; callers that enumerate twice get the same settings but distinct
            // instances.
            get
            {
                // A modifier type not yielded here is not listed as applicable; to allow another
                // one, add a further yield with its interface as the type argument.
                yield return new ProgramModifierConfigurationItem<IUnknownToggleProgramMuteModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IUnknownToggleProgramCrosMuteModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IRelativeOutputModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IRelativeToggleProgramActivationModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IDeclareActiveToggleProgramModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IStreamingProgramActivationModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IStartupToggleProgramActivationModifier>(ProgramModifierResetMode.HardAndSoft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
            }
        }
    }
}
