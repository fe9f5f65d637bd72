/*
 * Lists the modifiers that apply to a streaming phone program: a phone pause modifier with hard
 * reset, then a streaming volume modifier with soft reset. The class holds no state, and the list
 * comes from an iterator.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    /// <summary>
    /// Class for streaming phone program modifier configuration.
    /// </summary>
    public sealed class StreamingPhoneProgramModifierConfiguration : IStreamingPhoneProgramModifierConfiguration
    {
        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public StreamingPhoneProgramModifierConfiguration()
        {
            //// No logic.
        }

        #endregion

        #region IStreamingPhoneProgramModifierConfiguration Members

        /// <see cref="IProgramModifierConfiguration.ApplicableProgramModifiers"/>
        public IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers
        {
            // This is an iterator getter, so each enumeration builds new item instances, in the
            // order given below.
            get
            {
                // This is the only item in this list that uses the Hard reset mode.
                yield return new ProgramModifierConfigurationItem<IStreamingPhoneProgramPauseModifier>(ProgramModifierResetMode.Hard);
                yield return new ProgramModifierConfigurationItem<IStreamingProgramVolumeModifier>(ProgramModifierResetMode.Soft);
            }
        }

        #endregion
    }
}
