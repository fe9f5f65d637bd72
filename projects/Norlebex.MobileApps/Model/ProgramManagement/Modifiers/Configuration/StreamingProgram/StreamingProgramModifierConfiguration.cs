/*
 * Lists the modifiers that apply to a plain streaming program: the streaming volume modifier, then
 * the default pause modifier, both with soft reset. Unlike the phone configuration, it has no
 * hard-reset item and uses a different pause type.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    /// <summary>
    /// Class for streaming program modifier configuration.
    /// </summary>
    public sealed class StreamingProgramModifierConfiguration : IStreamingProgramModifierConfiguration
    {
        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public StreamingProgramModifierConfiguration()
        {
            //// No logic.
        }

        #endregion

        #region IStreamingProgramModifierConfiguration Members

        /// <see cref="IProgramModifierConfiguration.ApplicableProgramModifiers"/>
        public IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers
        {
            // Nothing is cached, so every enumeration yields two fresh items in this order.
            get
            {
                yield return new ProgramModifierConfigurationItem<IStreamingProgramVolumeModifier>(ProgramModifierResetMode.Soft);
                yield return new ProgramModifierConfigurationItem<IStreamingProgramDefaultPauseModifier>(ProgramModifierResetMode.Soft);
            }
        }

        #endregion
    }

}
