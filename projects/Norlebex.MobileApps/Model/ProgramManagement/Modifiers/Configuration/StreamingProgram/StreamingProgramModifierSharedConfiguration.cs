/*
 * Lists, as a lazily built sequence, the program modifier types that apply to a streaming program,
 * each paired with a reset mode and an override behaviour; its last four entries match the
 * streaming phone configuration, and three program activation modifiers come first.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    /// <summary>
    /// Streaming program modifier configuration.
    /// </summary>
    public sealed class StreamingProgramModifierSharedConfiguration : IStreamingProgramModifierSharedConfiguration
    {
        #region Methods

        /// <summary>
        /// Enumerate program modifiers which are applicable to a streaming program.
        /// </summary>
        /// <returns>Enumeration of applicable program modifiers.</returns>
        public IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers
        {
            // The getter is an iterator, so it builds nothing until enumerated and yields new item
            // instances on each enumeration, in this order.
            get
            {
                // The three activation modifiers all use the cross-program reset mode and the
                // cross action side override.
                yield return new ProgramModifierConfigurationItem<IStreamingProgramAbsoluteToggleProgramActivationModifier>(
                    ProgramModifierResetMode.CrossProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IStreamingProgramActivationModifier>(
                    ProgramModifierResetMode.CrossProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IStreamingProgramStartupToggleProgramActivationModifier>(
                    ProgramModifierResetMode.CrossProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide);
                // The relative output item is not yielded separately; it is passed as the nested
                // third argument of the absolute output item.
                yield return new ProgramModifierConfigurationItem<IAbsoluteOutputModifier>(
                    ProgramModifierResetMode.CurrentProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide,
                    new ProgramModifierConfigurationItem<IRelativeOutputModifier>(
                        ProgramModifierResetMode.CurrentProgram,
                        ProgramModifierOverrideBehaviour.UseCrosActionSide));
                // Only zoom control uses override behaviour None.
                yield return new ProgramModifierConfigurationItem<IZoomControlModifier>(
                    ProgramModifierResetMode.CurrentProgram,
                    ProgramModifierOverrideBehaviour.None);
                yield return new ProgramModifierConfigurationItem<IMuteModifier>(
                    ProgramModifierResetMode.CrossProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide);
            }
        }

        #endregion Methods
    }
}
