/*
 * Lists the nine modifiers that apply to a toggle program, as a lazily built sequence of
 * configuration items. The activation, mute and balance items use soft reset, and the output and
 * zoom items use hard reset. Every item except zoom passes
 * ProgramModifierOverrideBehaviour.UseCrosActionSide.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram
{
    /// <summary>
    /// Class for toggle program modifier configuration.
    /// </summary>
    public sealed class ToggleProgramModifierConfiguration : IToggleProgramModifierConfiguration
    {
        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public ToggleProgramModifierConfiguration()
        {
            //// No logic.
        }

        #endregion

        #region IToggleProgramModifierConfiguration Members

        /// <see cref="IProgramModifierConfiguration.ApplicableProgramModifiers"/>
        public IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers
        {
            // Each enumeration creates new items, so a caller that enumerates twice gets distinct
            // instances in the same order.
            get
            {
                // Four activation modifiers follow, each with soft reset and the same override
                // behaviour.
                yield return new ProgramModifierConfigurationItem<IAbsoluteToggleProgramActivationModifier>(ProgramModifierResetMode.Soft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IRelativeToggleProgramActivationModifier>(ProgramModifierResetMode.Soft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IStreamingProgramActivationModifier>(ProgramModifierResetMode.Soft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<IStartupToggleProgramActivationModifier>(
                    ProgramModifierResetMode.Soft,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide);
                // The relative output item is not yielded on its own. It is passed as the last
                // constructor argument of the absolute output item, so it appears in this list
                // only inside that item.
                yield return new ProgramModifierConfigurationItem<IAbsoluteOutputModifier>(
                    ProgramModifierResetMode.Hard,
                    ProgramModifierOverrideBehaviour.UseCrosActionSide,
                     new ProgramModifierConfigurationItem<IRelativeOutputModifier>(ProgramModifierResetMode.Hard, ProgramModifierOverrideBehaviour.UseCrosActionSide));
                // This is the only item here built with the reset mode alone, without an override
                // behaviour argument.
                yield return new ProgramModifierConfigurationItem<IZoomControlModifier>(ProgramModifierResetMode.Hard);
                yield return new ProgramModifierConfigurationItem<IMuteModifier>(ProgramModifierResetMode.Soft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<ICrosBalanceModifier>(ProgramModifierResetMode.Soft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
                yield return new ProgramModifierConfigurationItem<ICrosMuteModifier>(ProgramModifierResetMode.Soft, ProgramModifierOverrideBehaviour.UseCrosActionSide);
            }
        }

        #endregion
    }
}
