using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons
{
    /// <summary>
    /// Container for all program icons as image state groups.
    /// </summary>
    public interface IProgramIconCollection
    {
        /// <summary>
        /// Gets the icon image state group associated 
        /// with the A2dB (audio 2 direct bluetooth) streaming.</summary>
        /// <value>The A2dB icon image state group.</value>
        IImageStateGroup A2db { get; }

        /// <summary>
        /// Gets the icon image state group associated with the 
        /// acoustic telephone program.</summary>
        /// <value>The acoustic telephone icon image state group.</value>
        IImageStateGroup AcousticTelephone { get; }

        /// <summary>
        /// Gets the icon image state group associated with 
        /// audio jack streaming.</summary>
        /// <value>The audio jack icon image state group.</value>
        IImageStateGroup AudioJack { get; }

        /// <summary>
        /// Gets the icon image state group associated with the automatic program.
        /// <para/>
        /// In an Automatic program the device control level switches between the different control levels depending
        /// on the environment.
        /// </summary>
        /// <value>The automatic program icon image state group.</value>
        IImageStateGroup Automatic { get; }

        /// <summary>
        /// Gets the icon image state group associated with the automatic
        /// microphone.
        /// <para/>
        /// Automic switches between directional and useful omnidirectional microphone
        /// settings.
        /// </summary>
        /// <value>The automatic microphone icon image state group.</value>
        IImageStateGroup AutoMic { get; }

        /// <summary>
        /// Gets the icon image state group associated with the car/plane program.
        /// <para/>
        /// The car/plane program sets the hearing device to an optimal hearing performance
        /// in a car or plane.
        /// </summary>
        /// <value>The car plane program icon image state group.</value>
        IImageStateGroup CarPlane { get; }

        /// <summary>
        /// Gets the icon image state group associated with the conversation in noise
        /// program.
        /// <para/>
        /// The conversation in noise program sets the hearing device to clear speech perception 
        /// in a loud environment.
        /// </summary>
        /// <value>The conversation in noise program icon image state group.</value>
        IImageStateGroup ConversationInNoise { get; }

        /// <summary>
        /// Gets the icon image state group associated with the conversation in quiet
        /// program.
        /// <para/>
        /// The conversation in quiet program sets the hearing device to clear speech perception
        /// in a quiet environment.
        /// </summary>
        /// <value>The conversation in quiet program icon image state group.</value>
        IImageStateGroup ConversationInQuiet { get; }

        /// <summary>
        /// Gets the icon image state group associated with the dynamic audio input streaming.</summary>
        /// <value>The dynamic audio input icon image state group.</value>
        IImageStateGroup DAI { get; }

        /// <summary>
        /// Gets the icon image state group associated with audio streaming via the 
        /// Euroconnector.</summary>
        /// <value>The Euroconnector icon image state group.</value>
        IImageStateGroup EuroPlug { get; }

        /// <summary>
        /// Gets the icon image state group associated with the large group conversation
        /// program.
        /// <para/>
        /// The large group conversation program suppresses sounds from the environment 
        /// other than speech.
        /// </summary>
        /// <value>The large group conversation program icon image state group.</value>
        IImageStateGroup LargeGroupConversations { get; }

        /// <summary>
        /// Gets the icon image state group associated with the loop system.</summary>
        /// <value>The loop system icon image state group.</value>
        IImageStateGroup LoopSystem { get; }

        /// <summary>Gets the icon image state group associated with the music program.
        /// <para/>
        /// The music program enables social listening to music by providing a greater 
        /// dynamic spectrum and rich quality of the acoustic performance.
        /// The user can choose between live music and recorded music, for which 
        /// the program provides settings that are automatically changed over to the
        /// corresponding environment.
        /// </summary>
        /// <value>The music program icon image state group.</value>
        IImageStateGroup Music { get; }

        /// <summary>
        /// Gets the icon image state group associated with the mute mode.
        /// <para/>
        /// Mute mode will shut off the processing within these WSAs (Wireless Synchronized Accessory)
        /// to conserve the battery.
        /// </summary>
        /// <value>The mute icon image state group.</value>
        IImageStateGroup Mute { get; }

        /// <summary>
        /// Gets the icon image state group associated with the noise control program.
        /// <para/>
        /// In a noisy situation, Noise Control settings suppresses sounds from the environment
        /// other than speech.
        /// </summary>
        /// <value>The noise control program icon image state group.</value>
        IImageStateGroup Noise { get; }

        /// <summary>
        /// Gets the icon image state group associated with phone streaming.</summary>
        /// <value>The phone icon image state group.</value>
        IImageStateGroup Phone { get; }

        /// <summary>
        /// Gets the icon image state group associated with program one (P1).
        /// <para/>
        /// P1 is a user-defined program.
        /// </summary>
        /// <value>The P1 icon image state group.</value>
        IImageStateGroup Program1 { get; }

        /// <summary>
        /// Gets the icon image state group associated with program two (P2).
        /// <para/>
        /// P2 is a user-defined program.
        /// </summary>
        /// <value>The P2 icon image state group.</value>
        IImageStateGroup Program2 { get; }

        /// <summary>
        /// Gets the icon image state group associated with program three (P3).
        /// <para/>
        /// P3 is a user-defined program.
        /// </summary>
        /// <value>The P3 icon image state group.</value>
        IImageStateGroup Program3 { get; }

        /// <summary>
        /// Gets the icon image state group associated with program four (P4).
        /// <para/>
        /// P4 is a user-defined program.
        /// </summary>
        /// <value>The P4 icon image state group.</value>
        IImageStateGroup Program4 { get; }

        /// <summary>Gets the icon image state group associated with the generic
        /// program-A symbol.
        /// </summary>
        /// <value>The program-A (generic) icon image state group.</value>
        IImageStateGroup ProgramA { get; }

        /// <summary>
        /// Gets the icon image state group associated with the quiet program.
        /// <para/>
        /// The quiet program provides the user with comfort in quiet conversations.
        /// </summary>
        /// <value>The quiet program icon image state group.</value>
        IImageStateGroup Quiet { get; }

        /// <summary>
        /// Gets the icon image state group associated with the small group conversation
        /// program.
        /// <para/>
        /// The small group conversation program emphasizes speech in the proximity of
        /// the user.
        /// </summary>
        /// <value>The small group conversation program icon image state group.</value>
        IImageStateGroup SmallGroupConversations { get; }

        /// <summary>
        /// Gets the icon image state group associated with the mini computer microphone
        /// streaming.</summary>
        /// <value>The mini computer microphone icon image state group.</value>
        IImageStateGroup uMic { get; }

        /// <summary>
        /// Gets the icon image state group associated with the television 
        /// phase I streaming.</summary>
        /// <value>The TV icon image state group.</value>
        IImageStateGroup uTv { get; }

        /// <summary>
        /// Gets the icon image state group associated with the worship program.
        /// <para/>
        /// The worship program sets the device up for worship to provide a greater dynamic
        /// spectrum of sounds.
        /// </summary>
        /// <value>The worship program icon image state group.</value>
        IImageStateGroup Worship { get; }

        /// <summary>
        /// Gets the icon image state group associated with an unknown icon.
        /// </summary>
        /// <value>The unknown image icon image state group.</value>
        IImageStateGroup Unknown { get; }
    }
}
