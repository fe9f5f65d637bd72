/*
 * Lists, as a lazily built sequence, the program modifier types that apply to a streaming phone
 * program, each paired with a reset mode and an override behaviour.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    /// <summary>
    /// Streaming phone program modifier configuration.
    /// </summary>
    public sealed class StreamingPhoneProgramModifierSharedConfiguration : IStreamingPhoneProgramModifierSharedConfiguration
    {
        #region Methods

        /// <summary>
        /// Enumerate program modifiers which are applicable to a streaming phone program.
        /// </summary>
        /// <returns>Enumeration of applicable program modifiers.</returns>
        public IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers
        {
            // The getter is an iterator, so nothing is built until it is enumerated, and every
            // enumeration constructs new item instances in this fixed order.
            get
            {
                yield return new ProgramModifierConfigurationItem<IStreamingPhoneProgramStartupToggleProgramActivationModifier>(
                    ProgramModifierResetMode.CrossProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide);
                // The relative output item is passed as the nested third argument of the absolute
                // output item rather than yielded on its own, and both use the current-program
                // reset mode.
                yield return new ProgramModifierConfigurationItem<IAbsoluteOutputModifier>(
                    ProgramModifierResetMode.CurrentProgram,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide,
                    new ProgramModifierConfigurationItem<IRelativeOutputModifier>(
                        ProgramModifierResetMode.CurrentProgram,
                        ProgramModifierOverrideBehaviour.UseCrosActionSide));
                // Zoom control is the only item here with override behaviour None.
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
