using System.Collections.ObjectModel;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Settings of the streamer configuration service.</summary>
    public interface IStreamerConfigurationSettings : IValidatableSettings
    {
        /// <summary> Whether the caller id is enabled.</summary>
        bool CallerIdEnabled { get; }

        /// <summary>
        /// Alert mode.
        /// </summary>
        AlertMode AlertMode { get; }

        /// <summary> Volume of the voice alert.</summary>
        VoiceAlertLevel VoiceAlertLevel { get; }

        /// <summary> Language for the voice prompts.</summary>
        VoiceAlertLanguage VoiceAlertLanguage { get; }

        /// <summary> Function for dialling for all buttons in a read-only dictionary.</summary>
        ReadOnlyDictionary<StreamerButton, DialingFunction> DialingFunctions { get; }

        /// <summary>
        /// Function while in a call for all buttons in a read-only dictionary.
        /// </summary>
        ReadOnlyDictionary<StreamerButton, DuringCallFunction> DuringCallFunctions { get; }

        /// <summary>
        /// Number of the remote for speed dialing.
        /// </summary>
        string SpeedDialNumber { get; }

        /// <summary>
        /// Indicates if the buttons are locked.
        /// </summary>
        bool ButtonsLocked { get; }

        /// <summary>
        /// Is streamer configurable?
        /// </summary>
        bool IsConfigurable { get; }
    }
}
