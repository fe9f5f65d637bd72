using System;
using System.Linq;

namespace Norlebex.MobileApps.Localization
{
    /// <summary>
    /// Classes that hold the translation keys for contained enums as built or retrieved from 3rd party tools.
    /// 
    /// The classes are set up by key hierarchy, i.e.
    /// the path to a far class (f.e. the top enum key: Enums.UserInterface.Models.**Key**) under <see cref="LocalizationKeys"/>
    /// is modeled in the way that this is also a valid path in a LocalizationKeys initiation.
    /// Therefore the enums are not called as enums only
    /// to hint to developers to create nameable classes that fit the overall Localization.Keys structure:
    /// Localization.Keys.Enums.UserInterface.Models.Foo -> ...Localization.Keys.PathToParent...Blub = ...Localization.Keys.Enums.UserInterface.Models.Foo
    /// </summary>
    public partial class LocalizationKeys
    {
        /// <summary>
        /// Holds the key for ApplicationName
        /// </summary>
        public static string ApplicationName
        {
            // The key equals the member name because this property sits directly under
            // LocalizationKeys, so the path from the root is just the name itself. Renaming the
            // property without renaming the string, or the reverse, breaks the rule the rest of
            // the catalogue follows.
            get { return "ApplicationName"; }
        }

        /// <summary>
        /// Holds the key for DISMISS_BUTTON
        /// </summary>
        public static string DISMISS_BUTTON
        {
            // This key keeps its upper-case spelling, so the entry in the translation files has to
            // match it exactly. A lookup by "Dismiss_Button" or "DismissButton" is a different
            // key.
            get { return "DISMISS_BUTTON"; }
        }

        public partial class Enums
        {
            public partial class UserInterface
            {
                public partial class Localization
                {
                    /// <summary>
                    /// Holds keys for words that are often used on buttons and other places.
                    /// </summary>
                    public partial class BasicWord
                    {
                        /// <summary>
                        /// Gets the translation key for word 'Cancel'.
                        /// </summary>
                        public static string Cancel
                        {
                            // Every key in BasicWord is the full nesting path
                            // "Enums.UserInterface.Localization.BasicWord." plus the property
                            // name. If this class is moved or renamed, each string here has to
                            // change with it, or the translation files have to be rekeyed.
                            get { return "Enums.UserInterface.Localization.BasicWord.Cancel"; }
                        }

                        /// <summary>
                        /// Gets the translation key for word 'Continue'
                        /// </summary>
                        public static string Continue
                        {
                            get { return "Enums.UserInterface.Localization.BasicWord.Continue"; }
                        }

                        /// <summary>
                        /// Gets the translation key for word 'Left'
                        /// </summary>
                        public static string Left
                        {
                            // This is a separate key from ZoomPosition.Left and ActionSide.Left,
                            // even though the words match. Each one can be translated on its own,
                            // and changing one does not change the others.
                            get { return "Enums.UserInterface.Localization.BasicWord.Left"; }
                        }
                       
                        /// <summary>
                        /// Gets the translation key for word 'No'
                        /// </summary>
                        public static string No
                        {
                            get { return "Enums.UserInterface.Localization.BasicWord.No"; }
                        }
                        
                        /// <summary>
                        /// Gets the translation key for word 'Ok'
                        /// </summary>
                        public static string Ok
                        {
                            get { return "Enums.UserInterface.Localization.BasicWord.Ok"; }
                        }
                        
                        /// <summary>
                        /// Gets the translation key for word 'Retry'
                        /// </summary>
                        public static string Retry
                        {
                            get { return "Enums.UserInterface.Localization.BasicWord.Retry"; }
                        }
                        
                        /// <summary>
                        /// Gets the translation key for word 'Right'
                        /// </summary>
                        public static string Right
                        {
                            // This is a separate key from ZoomPosition.Right and ActionSide.Right,
                            // so each can carry its own translation.
                            get { return "Enums.UserInterface.Localization.BasicWord.Right"; }
                        }

                        /// <summary>
                        /// Gets the translation key for word 'Yes'
                        /// </summary>
                        public static string Yes
                        {
                            get { return "Enums.UserInterface.Localization.BasicWord.Yes"; }
                        }
                        
                        /// <summary>
                        /// Gets the translation key for word 'Back'
                        /// </summary>
                        public static string Back
                        {
                            // This is a separate key from ZoomPosition.Back, so a button label and
                            // a zoom direction can be translated differently.
                            get { return "Enums.UserInterface.Localization.BasicWord.Back"; }
                        }

                        /// <summary>
                        /// Gets the translation key for word 'Done'
                        /// </summary>
                        public static string Done
                        {
                            get { return "Enums.UserInterface.Localization.BasicWord.Done"; }
                        }
                        
                        /// <summary>
                        /// Gets the translation key for word 'Close'
                        /// </summary>
                        public static string Close
                        {
                            // Close, Done, Cancel and Back are all distinct keys, so each needs
                            // its own entry in every translation file.
                            get { return "Enums.UserInterface.Localization.BasicWord.Close"; }
                        }
                    }
                }
            }

            public partial class UserInterface
            {
                /// <summary>
                /// Services is not declared partial, unlike its siblings, so no other file can add
                /// members to it. New notification keys have to be added here.
                /// </summary>
                public class Services
                {
                    /// <summary>
                    /// Holds keys for localization values of the bluetooth notification.
                    /// </summary>
                    public class BluetoothNotificationTranslationKeys
                    {
                        /// <summary>
                        /// These keys follow the same path rule as the rest of the catalogue. The
                        /// class name is part of the string, so renaming
                        /// BluetoothNotificationTranslationKeys changes both keys.
                        /// </summary>
                        public static string Title { get { return "Enums.UserInterface.Services.BluetoothNotificationTranslationKeys.Title"; } }
                        /// <summary>
                        /// This is paired with Title above and shares the same path prefix up to
                        /// the last segment.
                        /// </summary>
                        public static string Message { get { return "Enums.UserInterface.Services.BluetoothNotificationTranslationKeys.Message"; } }

                    }
                }
            }

            public partial class UserInterface
            {
                public partial class Models
                {
                    /// <summary>
                    /// Gets the translation key for Models.TestKeyChanged
                    /// </summary>
                    public static string TestKeyChanged
                    {
                        // This single key sits under Models. It is the only member shown there, so
                        // the translation files need an entry at exactly this path.
                        get { return "Enums.UserInterface.Models.TestKeyChanged"; }
                    }
                }
            }

            public partial class Model
            {
                public partial class Fitting
                {
                    public partial class ProgramType
                    {
                        /// <summary>
                        /// Gets the translation key for ProgramType.Undefined
                        /// </summary>
                        public static string Undefined
                        {
                            // Each ProgramType key is "Enums.Model.Fitting.ProgramType." plus the
                            // property name. A value with no matching property here has no key,
                            // and the name has to match character for character, including case.
                            get { return "Enums.Model.Fitting.ProgramType.Undefined"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Auto
                        /// </summary>
                        public static string Auto
                        {
                            // This differs from ZoomPosition.Auto only by path, so the two are
                            // translated independently.
                            get { return "Enums.Model.Fitting.ProgramType.Auto"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Mute
                        /// </summary>
                        public static string Mute
                        {
                            // Mute and MuteProgram further down are two different keys. Both need
                            // translations, and one does not fall back to the other.
                            get { return "Enums.Model.Fitting.ProgramType.Mute"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SpeechInQuiet
                        /// </summary>
                        public static string SpeechInQuiet
                        {
                            get { return "Enums.Model.Fitting.ProgramType.SpeechInQuiet"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SpeechTvIComFmMic
                        /// </summary>
                        public static string SpeechTvIComFmMic
                        {
                            // The name combines several input sources into one token, and the key
                            // keeps that token unchanged. Splitting or reordering its parts
                            // changes the key.
                            get { return "Enums.Model.Fitting.ProgramType.SpeechTvIComFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SpeechTvIComMic
                        /// </summary>
                        public static string SpeechTvIComMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.SpeechTvIComMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SpeechInNoise
                        /// </summary>
                        public static string SpeechInNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType.SpeechInNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SpeechInVeryLoudNoise
                        /// </summary>
                        public static string SpeechInVeryLoudNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType.SpeechInVeryLoudNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Music
                        /// </summary>
                        public static string Music
                        {
                            get { return "Enums.Model.Fitting.ProgramType.Music"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.MusicIComMic
                        /// </summary>
                        public static string MusicIComMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.MusicIComMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.MusicFmMic
                        /// </summary>
                        public static string MusicFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.MusicFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Phone
                        /// </summary>
                        public static string Phone
                        {
                            get { return "Enums.Model.Fitting.ProgramType.Phone"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.PhoneTCoilMic
                        /// </summary>
                        public static string PhoneTCoilMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.PhoneTCoilMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.PhoneClickNTalkMic
                        /// </summary>
                        public static string PhoneClickNTalkMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.PhoneClickNTalkMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SchoolFmMic
                        /// </summary>
                        public static string SchoolFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.SchoolFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.CalmSituationFm
                        /// </summary>
                        public static string CalmSituationFm
                        {
                            get { return "Enums.Model.Fitting.ProgramType.CalmSituationFm"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.PhoneFmMic
                        /// </summary>
                        public static string PhoneFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.PhoneFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.TvFmMic
                        /// </summary>
                        public static string TvFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.TvFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.ComfortInNoise
                        /// </summary>
                        public static string ComfortInNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType.ComfortInNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.ManualDirection
                        /// </summary>
                        public static string ManualDirection
                        {
                            get { return "Enums.Model.Fitting.ProgramType.ManualDirection"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.ReverberantRoomQuiet
                        /// </summary>
                        public static string ReverberantRoomQuiet
                        {
                            get { return "Enums.Model.Fitting.ProgramType.ReverberantRoomQuiet"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Custom
                        /// </summary>
                        public static string Custom
                        {
                            get { return "Enums.Model.Fitting.ProgramType.Custom"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.TvTCoilMic
                        /// </summary>
                        public static string TvTCoilMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.TvTCoilMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.PublicBuildingsTCoilMic
                        /// </summary>
                        public static string PublicBuildingsTCoilMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType.PublicBuildingsTCoilMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Measurement
                        /// </summary>
                        public static string Measurement
                        {
                            get { return "Enums.Model.Fitting.ProgramType.Measurement"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.NoProgram
                        /// </summary>
                        public static string NoProgram
                        {
                            // NoProgram and Undefined are distinct keys and each needs its own
                            // translation.
                            get { return "Enums.Model.Fitting.ProgramType.NoProgram"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.ComfortInVeryLoudNoise
                        /// </summary>
                        public static string ComfortInVeryLoudNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType.ComfortInVeryLoudNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.PhoneICom
                        /// </summary>
                        public static string PhoneICom
                        {
                            get { return "Enums.Model.Fitting.ProgramType.PhoneICom"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.AutoStereoZoom
                        /// </summary>
                        public static string AutoStereoZoom
                        {
                            get { return "Enums.Model.Fitting.ProgramType.AutoStereoZoom"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.BinauralWindNoiseCanceller
                        /// </summary>
                        public static string BinauralWindNoiseCanceller
                        {
                            get { return "Enums.Model.Fitting.ProgramType.BinauralWindNoiseCanceller"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.ScenarioTest
                        /// </summary>
                        public static string ScenarioTest
                        {
                            get { return "Enums.Model.Fitting.ProgramType.ScenarioTest"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.SpeechInNoiseWithOmniNoiseFloor
                        /// </summary>
                        public static string SpeechInNoiseWithOmniNoiseFloor
                        {
                            get { return "Enums.Model.Fitting.ProgramType.SpeechInNoiseWithOmniNoiseFloor"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.MuteProgram
                        /// </summary>
                        public static string MuteProgram
                        {
                            // This is separate from Mute above. The two strings differ only in the
                            // last segment.
                            get { return "Enums.Model.Fitting.ProgramType.MuteProgram"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType.Quiet
                        /// </summary>
                        public static string Quiet
                        {
                            get { return "Enums.Model.Fitting.ProgramType.Quiet"; }
                        }
                        /// <summary>
                        /// Gets the translation key for ProgramType.ReverberantSpeech
                        /// </summary>
                        public static string ReverberantSpeech
                        {
                            get { return "Enums.Model.Fitting.ProgramType.ReverberantSpeech"; }
                        }
                        /// <summary>
                        /// Gets the translation key for ProgramType.InCar
                        /// </summary>
                        public static string InCar
                        {
                            // InCar and Car below are two separate keys. Removing either one
                            // leaves that entry without a translation.
                            get { return "Enums.Model.Fitting.ProgramType.InCar"; }
                        }
                        /// <summary>
                        /// Gets the translation key for ProgramType.Car
                        /// </summary>
                        public static string Car
                        {
                            // This is the last member of ProgramType. ProgramType_Alreza repeats
                            // the same member names, so a member added here is not added there
                            // automatically.
                            get { return "Enums.Model.Fitting.ProgramType.Car"; }
                        }
                    }

                    public partial class ProgramType_Alreza
                    {
                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Undefined
                        /// </summary>
                        public static string Undefined
                        {
                            // ProgramType_Alreza mirrors the member list of ProgramType, but
                            // every key carries the "ProgramType_Alreza" segment. The two sets
                            // resolve to separate translations even where the property names are
                            // identical.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Undefined"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Auto
                        /// </summary>
                        public static string Auto
                        {
                            // This has the same property name as ProgramType.Auto but a different
                            // key string, because the class segment differs.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Auto"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Mute
                        /// </summary>
                        public static string Mute
                        {
                            // This mirrors ProgramType.Mute under this class's own path.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Mute"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SpeechInQuiet
                        /// </summary>
                        public static string SpeechInQuiet
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SpeechInQuiet"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SpeechTvIComFmMic
                        /// </summary>
                        public static string SpeechTvIComFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SpeechTvIComFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SpeechTvIComMic
                        /// </summary>
                        public static string SpeechTvIComMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SpeechTvIComMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SpeechInNoise
                        /// </summary>
                        public static string SpeechInNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SpeechInNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SpeechInVeryLoudNoise
                        /// </summary>
                        public static string SpeechInVeryLoudNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SpeechInVeryLoudNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Music
                        /// </summary>
                        public static string Music
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Music"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.MusicIComMic
                        /// </summary>
                        public static string MusicIComMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.MusicIComMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.MusicFmMic
                        /// </summary>
                        public static string MusicFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.MusicFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Phone
                        /// </summary>
                        public static string Phone
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Phone"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.PhoneTCoilMic
                        /// </summary>
                        public static string PhoneTCoilMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.PhoneTCoilMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.PhoneClickNTalkMic
                        /// </summary>
                        public static string PhoneClickNTalkMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.PhoneClickNTalkMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SchoolFmMic
                        /// </summary>
                        public static string SchoolFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SchoolFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.CalmSituationFm
                        /// </summary>
                        public static string CalmSituationFm
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.CalmSituationFm"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.PhoneFmMic
                        /// </summary>
                        public static string PhoneFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.PhoneFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.TvFmMic
                        /// </summary>
                        public static string TvFmMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.TvFmMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.ComfortInNoise
                        /// </summary>
                        public static string ComfortInNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.ComfortInNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.ManualDirection
                        /// </summary>
                        public static string ManualDirection
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.ManualDirection"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.ReverberantRoomQuiet
                        /// </summary>
                        public static string ReverberantRoomQuiet
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.ReverberantRoomQuiet"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Custom
                        /// </summary>
                        public static string Custom
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Custom"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.TvTCoilMic
                        /// </summary>
                        public static string TvTCoilMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.TvTCoilMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.PublicBuildingsTCoilMic
                        /// </summary>
                        public static string PublicBuildingsTCoilMic
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.PublicBuildingsTCoilMic"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Measurement
                        /// </summary>
                        public static string Measurement
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Measurement"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.NoProgram
                        /// </summary>
                        public static string NoProgram
                        {
                            // This mirrors ProgramType.NoProgram under this class's own path.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.NoProgram"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.ComfortInVeryLoudNoise
                        /// </summary>
                        public static string ComfortInVeryLoudNoise
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.ComfortInVeryLoudNoise"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.PhoneICom
                        /// </summary>
                        public static string PhoneICom
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.PhoneICom"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.AutoStereoZoom
                        /// </summary>
                        public static string AutoStereoZoom
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.AutoStereoZoom"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.BinauralWindNoiseCanceller
                        /// </summary>
                        public static string BinauralWindNoiseCanceller
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.BinauralWindNoiseCanceller"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.ScenarioTest
                        /// </summary>
                        public static string ScenarioTest
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.ScenarioTest"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.SpeechInNoiseWithOmniNoiseFloor
                        /// </summary>
                        public static string SpeechInNoiseWithOmniNoiseFloor
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.SpeechInNoiseWithOmniNoiseFloor"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.MuteProgram
                        /// </summary>
                        public static string MuteProgram
                        {
                            // This mirrors ProgramType.MuteProgram, and it is still distinct from
                            // Mute in this same class.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.MuteProgram"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Quiet
                        /// </summary>
                        public static string Quiet
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Quiet"; }
                        }
                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.ReverberantSpeech
                        /// </summary>
                        public static string ReverberantSpeech
                        {
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.ReverberantSpeech"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.InCar
                        /// </summary>
                        public static string InCar
                        {
                            // This mirrors ProgramType.InCar under this class's own path.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.InCar"; }
                        }
                        /// <summary>
                        /// Gets the translation key for ProgramType_Alreza.Car
                        /// </summary>
                        public static string Car
                        {
                            // This is the last member of ProgramType_Alreza. Its member list
                            // matches ProgramType one for one, so a name added to either class
                            // needs adding to the other if the two are meant to stay parallel.
                            get { return "Enums.Model.Fitting.ProgramType_Alreza.Car"; }
                        }
                    }

                    public partial class ZoomPosition
                    {
                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Unknown
                        /// </summary>
                        public static string Unknown
                        {
                            // ZoomPosition keys follow "Enums.Model.Fitting.ZoomPosition." plus
                            // the member name. Unknown and Neutral are separate entries.
                            get { return "Enums.Model.Fitting.ZoomPosition.Unknown"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Auto
                        /// </summary>
                        public static string Auto
                        {
                            get { return "Enums.Model.Fitting.ZoomPosition.Auto"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Left
                        /// </summary>
                        public static string Left
                        {
                            get { return "Enums.Model.Fitting.ZoomPosition.Left"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Right
                        /// </summary>
                        public static string Right
                        {
                            get { return "Enums.Model.Fitting.ZoomPosition.Right"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Front
                        /// </summary>
                        public static string Front
                        {
                            // Front and Back here are zoom directions under their own path. They
                            // are not BasicWord.Back.
                            get { return "Enums.Model.Fitting.ZoomPosition.Front"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Back
                        /// </summary>
                        public static string Back
                        {
                            get { return "Enums.Model.Fitting.ZoomPosition.Back"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ZoomPosition.Neutral
                        /// </summary>
                        public static string Neutral
                        {
                            // This is the last ZoomPosition member. The set holds seven keys:
                            // Unknown, Auto, Left, Right, Front, Back and Neutral.
                            get { return "Enums.Model.Fitting.ZoomPosition.Neutral"; }
                        }
                    }
                }
            }

            public partial class Model
            {
                public partial class Streaming
                {
                    public partial class StreamType
                    {
                        /// <summary>
                        /// Gets the translation key for StreamType.Unknown
                        /// </summary>
                        public static string Unknown
                        {
                            // StreamType keys live under "Enums.Model.Streaming.StreamType.".
                            // Unknown here is a different key from ZoomPosition.Unknown and
                            // ProductId.Unknown.
                            get { return "Enums.Model.Streaming.StreamType.Unknown"; }
                        }

                        /// <summary>
                        /// Gets the translation key for StreamType.A2dp
                        /// </summary>
                        public static string A2dp
                        {
                            // The key keeps the mixed-case "A2dp" spelling, so the translation
                            // file entry has to use the same case.
                            get { return "Enums.Model.Streaming.StreamType.A2dp"; }
                        }

                        /// <summary>
                        /// Gets the translation key for StreamType.HandsFreeProfile
                        /// </summary>
                        public static string HandsFreeProfile
                        {
                            get { return "Enums.Model.Streaming.StreamType.HandsFreeProfile"; }
                        }

                        /// <summary>
                        /// Gets the translation key for StreamType.Jack
                        /// </summary>
                        public static string Jack
                        {
                            get { return "Enums.Model.Streaming.StreamType.Jack"; }
                        }

                        /// <summary>
                        /// Gets the translation key for StreamType.Euro
                        /// </summary>
                        public static string Euro
                        {
                            // This is the last StreamType member. The class holds five keys.
                            get { return "Enums.Model.Streaming.StreamType.Euro"; }
                        }
                    }
                }
            }

            public partial class Model
            {
                public partial class Common
                {
                    public partial class ActionSide
                    {
                        /// <summary>
                        /// Gets the translation key for ActionSide.Left
                        /// </summary>
                        public static string Left
                        {
                            // ActionSide has a long and a short key for each side. Left pairs with
                            // Left_Short, so each side needs two translations.
                            get { return "Enums.Model.Common.ActionSide.Left"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ActionSide.Right
                        /// </summary>
                        public static string Right
                        {
                            get { return "Enums.Model.Common.ActionSide.Right"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ActionSide.Both
                        /// </summary>
                        public static string Both
                        {
                            get { return "Enums.Model.Common.ActionSide.Both"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ActionSide.Left_Short
                        /// </summary>
                        public static string Left_Short
                        {
                            // The "_Short" suffix is part of the key, so it names a separate entry
                            // from Left above.
                            get { return "Enums.Model.Common.ActionSide.Left_Short"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ActionSide.Right_Short
                        /// </summary>
                        public static string Right_Short
                        {
                            get { return "Enums.Model.Common.ActionSide.Right_Short"; }
                        }

                        /// <summary>
                        /// Gets the translation key for ActionSide.Both_Short
                        /// </summary>
                        public static string Both_Short
                        {
                            // This is the short form of Both. The three short keys mirror the
                            // three long ones above.
                            get { return "Enums.Model.Common.ActionSide.Both_Short"; }
                        }
                    }
                }
            }

            public partial class ProductCatalog
            {
                public partial class Common
                {
                    public partial class ProductId
                    {
                        /// <summary>
                        /// The ProductId keys follow "Enums.ProductCatalog.Common.ProductId." plus
                        /// the member name. None and Unknown are distinct entries.
                        /// </summary>
                        public static string None
                        {
                            get { return "Enums.ProductCatalog.Common.ProductId.None"; }
                        }

                        public static string Unknown
                        {
                            get { return "Enums.ProductCatalog.Common.ProductId.Unknown"; }
                        }

                        /// <summary>
                        /// The product key keeps the digit in the name exactly as written.
                        /// </summary>
                        public static string ComPilot2
                        {
                            get { return "Enums.ProductCatalog.Common.ProductId.ComPilot2"; }
                        }

                        public static string ComPilotAir2
                        {
                            get { return "Enums.ProductCatalog.Common.ProductId.ComPilotAir2"; }
                        }

                        public static string UDirect3
                        {
                            get { return "Enums.ProductCatalog.Common.ProductId.UDirect3"; }
                        }

                        /// <summary>
                        /// This key follows the same path rule as the other ProductId members.
                        /// </summary>
                        public static string Jaltevia
                        {
                            get { return "Enums.ProductCatalog.Common.ProductId.Jaltevia"; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Describes keys for the introduction
        /// </summary>
        public partial class Introduction
        {
            /// <summary>
            /// Holds the key for Introduction.Demo
            /// </summary>
            public static string Demo
            {
                // The keys outside Enums drop the "Enums." prefix and start at the first class
                // under LocalizationKeys. This one is "Introduction." plus the name.
                get { return "Introduction.Demo"; }
            }

            /// <summary>
            /// Holds the key for Introduction.Start
            /// </summary>
            public static string Start
            {
                get { return "Introduction.Start"; }
            }

            /// <summary>
            /// Describes keys for the introductions page 1
            /// </summary>
            public partial class StageOne
            {
                /// <summary>
                /// Holds the key for Introduction.StageOne.Title
                /// </summary>
                public static string Title
                {
                    // StageOne, StageTwo and StageThree each add their own path segment, so the
                    // three titles are separate keys.
                    get { return "Introduction.StageOne.Title"; }
                }

                /// <summary>
                /// Holds the key for Introduction.StageOne.Description
                /// </summary>
                public static string Description
                {
                    get { return "Introduction.StageOne.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the introductions page 2
            /// </summary>
            public partial class StageTwo
            {
                /// <summary>
                /// Holds the key for Introduction.StageTwo.Title
                /// </summary>
                public static string Title
                {
                    get { return "Introduction.StageTwo.Title"; }
                }

                /// <summary>
                /// Holds the key for Introduction.StageTwo.Description
                /// </summary>
                public static string Description
                {
                    get { return "Introduction.StageTwo.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the introductions page 3
            /// </summary>
            public partial class StageThree
            {
                /// <summary>
                /// Holds the key for Introduction.StageThree.Title
                /// </summary>
                public static string Title
                {
                    get { return "Introduction.StageThree.Title"; }
                }

                /// <summary>
                /// Holds the key for Introduction.StageThree.Description
                /// </summary>
                public static string Description
                {
                    get { return "Introduction.StageThree.Description"; }
                }
            }
        }

        /// <summary>
        /// Describes keys the advanced remote control
        /// </summary>
        public partial class RemoteControlAdvanced
        {
            /// <summary>
            /// Holds the key for RemoteControlAdvanced.Streaming
            /// </summary>
            public static string Streaming
            {
                get { return "RemoteControlAdvanced.Streaming"; }
            }

            /// <summary>
            /// Holds the key for RemoteControlAdvanced.Programs
            /// </summary>
            public static string Programs
            {
                get { return "RemoteControlAdvanced.Programs"; }
            }
            
            /// <summary>
            /// Holds the key for RemoteControlAdvanced.Balance
            /// </summary>
            public static string Balance
            {
                get { return "RemoteControlAdvanced.Balance"; }
            }

            /// <summary>
            /// Holds the key for RemoteControlAdvanced.Volume
            /// </summary>
            public static string Volume
            {
                get { return "RemoteControlAdvanced.Volume"; }
            }

            /// <summary>
            /// Holds the key for RemoteControlAdvanced.BlobUpdateRequired
            /// </summary>
            public static string BlobUpdateRequired
            {
                // This key is the path of its class plus the member name, following the same rule
                // as the others.
                get { return "RemoteControlAdvanced.BlobUpdateRequired"; }
            }
        }

        /// <summary>
        /// Describes keys the standard remote control
        /// </summary>
        public partial class RemoteControlStandard
        {
            /// <summary>
            /// Holds the key for RemoteControlStandard.Title
            /// </summary>
            public static string Title
            {
                get { return "RemoteControlStandard.Title"; }
            }
        }

        /// <summary>
        /// Describes keys the program selection
        /// </summary>
        public partial class ProgramSelection
        {
            /// <summary>
            /// Holds the key for ProgramSelection.Title
            /// </summary>
            public static string Title
            {
                get { return "ProgramSelection.Title"; }
            }

            /// <summary>
            /// Holds the key for ProgramSelection.StartupProgram
            /// </summary>
            public static string StartupProgram
            {
                get { return "ProgramSelection.StartupProgram"; }
            }

            /// <summary>
            /// Describes keys for the MultipleInstances
            /// </summary>
            public partial class MultipleInstances
            {
                /// <summary>
                /// Holds the key for ProgramSelection.MultipleInstances.FormatString
                /// </summary>
                public static string FormatString
                {
                    // The name suggests this key resolves to a format pattern. A caller passing it
                    // to string formatting needs the translated text in every language to carry
                    // the same placeholders.
                    get { return "ProgramSelection.MultipleInstances.FormatString"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the streaming program selection
        /// </summary>
        public partial class StreamingProgramSelection
        {
            /// <summary>
            /// Holds the key for StreamingProgramSelection.Title
            /// </summary>
            public static string Title
            {
                get { return "StreamingProgramSelection.Title"; }
            }
        }

        /// <summary>
        /// Describes keys the toogle program selection
        /// </summary>
        public partial class ToggleProgramSelection
        {
            /// <summary>
            /// Holds the key for ToggleProgramSelection.Title
            /// </summary>
            public static string Title
            {
                get { return "ToggleProgramSelection.Title"; }
            }
        }

        /// <summary>
        /// Describes keys the accessory connected
        /// </summary>
        public partial class AccessoryConnected
        {
            /// <summary>
            /// Holds the key for AccessoryConnected.Title
            /// </summary>
            public static string Title
            {
                get { return "AccessoryConnected.Title"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnected.ConnectedMessage
            /// </summary>
            public static string ConnectedMessage
            {
                get { return "AccessoryConnected.ConnectedMessage"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnected.FinishedMessage
            /// </summary>
            public static string FinishedMessage
            {
                get { return "AccessoryConnected.FinishedMessage"; }
            }

            /// <summary>
            /// Describes keys for the AccessoryConnected view menu
            /// </summary>
            public partial class Menu
            {
                /// <summary>
                /// Holds the key for AccessoryConnected.Menu.Next
                /// </summary>
                public static string Next
                {
                    // Menu here adds a segment under AccessoryConnected. The same class name under
                    // other parents, such as ComPilot2Instructions.Menu, gives different keys.
                    get { return "AccessoryConnected.Menu.Next"; }
                }
            }
        }

        /// <summary>
        /// Describes keys the accessory connections
        /// </summary>
        public partial class AccessoryConnection
        {
            /// <summary>
            /// Holds the key for AccessoryConnection.BluetoothMessage
            /// </summary>
            public static string BluetoothMessage
            {
                get { return "AccessoryConnection.BluetoothMessage"; }
            }
            /// <summary>
            /// Holds the key for AccessoryConnection.BatteryLevel
            /// </summary>
            public static string BatteryLevel
            {
                get { return "AccessoryConnection.BatteryLevel"; }
            }

        }

        /// <summary>
        /// Describes keys the accessory connection failed
        /// </summary>
        public partial class AccessoryConnectionFailed
        {
            /// <summary>
            /// Holds the key for AccessoryConnectionFailed.Label
            /// </summary>
            public static string Label
            {
                get { return "AccessoryConnectionFailed.Label"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectionFailed.StartOver
            /// </summary>
            public static string StartOver
            {
                get { return "AccessoryConnectionFailed.StartOver"; }
            }

            /// <summary>
            /// Describes keys for the AccessoryConnectionFailed message
            /// </summary>
            public partial class Message
            {
                /// <summary>
                /// Holds the key for AccessoryConnectionFailed.Message.UnknownFailure
                /// </summary>
                public static string UnknownFailure
                {
                    // The failure messages sit one level deeper under "Message", so the key has
                    // three segments, not two.
                    get { return "AccessoryConnectionFailed.Message.UnknownFailure"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConnectionFailed.Message.NotFitted
                /// </summary>
                public static string NotFitted
                {
                    get { return "AccessoryConnectionFailed.Message.NotFitted"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConnectionFailed.Message.InvalidFitting
                /// </summary>
                public static string InvalidFitting
                {
                    get { return "AccessoryConnectionFailed.Message.InvalidFitting"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConnectionFailed.Message.LegacyDevice
                /// </summary>
                public static string LegacyDevice
                {
                    get { return "AccessoryConnectionFailed.Message.LegacyDevice"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConnectionFailed.Message.ApplicationUpgradeRequired
                /// </summary>
                public static string ApplicationUpgradeRequired
                {
                    // This key and ApplicationUpgradeRequiredBanner.Message below are separate
                    // entries, even though the names are related.
                    get { return "AccessoryConnectionFailed.Message.ApplicationUpgradeRequired"; }
                }
            }
        }

        /// <summary>
        /// Describes keys the accessory discovery
        /// </summary>
        public partial class AccessoryDiscovery
        {
            /// <summary>
            /// Holds the key for AccessoryDiscovery.Title
            /// </summary>
            public static string Title
            {
                get { return "AccessoryDiscovery.Title"; }
            }

            /// <summary>
            /// Holds the key for AccessoryDiscovery.Searching
            /// </summary>
            public static string Searching
            {
                get { return "AccessoryDiscovery.Searching"; }
            }

            /// <summary>
            /// Holds the key for AccessoryDiscovery.DeviceFound
            /// </summary>
            public static string DeviceFound
            {
                get { return "AccessoryDiscovery.DeviceFound"; }
            }

            /// <summary>
            /// Holds the key for AccessoryDiscovery.SelectDevice
            /// </summary>
            public static string SelectDevice
            {
                get { return "AccessoryDiscovery.SelectDevice"; }
            }

            /// <summary>
            /// Holds the key for AccessoryDiscovery.Connecting
            /// </summary>
            public static string Connecting
            {
                get { return "AccessoryDiscovery.Connecting"; }
            }

            /// <summary>
            /// Holds the key for AccessoryDiscovery.PairingInstructions
            /// </summary>
            public static string PairingInstructions
            {
                get { return "AccessoryDiscovery.PairingInstructions"; }
            }

            /// <summary>
            /// Describes keys for the AccessoryDiscovery messages
            /// </summary>
            public partial class Message
            {
                /// <summary>
                /// Holds the key for AccessoryDiscovery.Message.NoDeviceFound
                /// </summary>
                public static string NoDeviceFound
                {
                    // The key is "AccessoryDiscovery.Message." plus the member name, one level
                    // below the Title and status keys.
                    get { return "AccessoryDiscovery.Message.NoDeviceFound"; }
                }
            }

            /// <summary>
            /// Describes keys for the AccessoryDiscovery list item view
            /// </summary>
            public partial class ItemLayout
            {
                /// <summary>
                /// Holds the key for AccessoryDiscovery.ItemLayout.Connect
                /// </summary>
                public static string Connect
                {
                    // ItemLayout adds its own segment, so Connect here differs from the
                    // Menu.Connect keys elsewhere.
                    get { return "AccessoryDiscovery.ItemLayout.Connect"; }
                }
            }
        }

        /// <summary>
        /// Describes keys the ComPilot2 instructions
        /// </summary>
        public partial class ComPilot2Instructions
        {
            /// <summary>
            /// Holds the key for ComPilot2Instructions.Title
            /// </summary>
            public static string Title
            {
                get { return "ComPilot2Instructions.Title"; }
            }

            /// <summary>
            /// Describes keys for the ComPilot2Instructions menu
            /// </summary>
            public partial class Menu
            {
                /// <summary>
                /// Holds the key for ComPilot2Instructions.Menu.Connect
                /// </summary>
                public static string Connect
                {
                    // This key has the same ending as NanoComInstructions.Menu.Connect, but the
                    // first segment differs, so the two are translated separately.
                    get { return "ComPilot2Instructions.Menu.Connect"; }
                }
            }

            /// <summary>
            /// Describes keys for the ComPilot2Instructions EnablePairing page
            /// </summary>
            public partial class EnablePairing
            {
                /// <summary>
                /// Holds the key for ComPilot2Instructions.EnablePairing.Title
                /// </summary>
                public static string Title
                {
                    get { return "ComPilot2Instructions.EnablePairing.Title"; }
                }

                /// <summary>
                /// Holds the key for ComPilot2Instructions.EnablePairing.Description
                /// </summary>
                public static string Description
                {
                    get { return "ComPilot2Instructions.EnablePairing.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the ComPilot2Instructions Ready page
            /// </summary>
            public partial class Ready
            {
                /// <summary>
                /// Holds the key for ComPilot2Instructions.Ready.Title
                /// </summary>
                public static string Title
                {
                    get { return "ComPilot2Instructions.Ready.Title"; }
                }

                /// <summary>
                /// Holds the key for ComPilot2Instructions.Ready.Description
                /// </summary>
                public static string Description
                {
                    get { return "ComPilot2Instructions.Ready.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the ComPilot2Instructions TurnOn page
            /// </summary>
            public partial class TurnOn
            {
                /// <summary>
                /// Holds the key for ComPilot2Instructions.TurnOn.Title
                /// </summary>
                public static string Title
                {
                    get { return "ComPilot2Instructions.TurnOn.Title"; }
                }

                /// <summary>
                /// Holds the key for ComPilot2Instructions.TurnOn.Description
                /// </summary>
                public static string Description
                {
                    get { return "ComPilot2Instructions.TurnOn.Description"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for EnableBluetooth page
        /// </summary>
        public partial class EnableBluetooth
        {
            /// <summary>
            /// Holds the key for EnableBluetooth.Title
            /// </summary>
            public static string Title
            {
                get { return "EnableBluetooth.Title"; }
            }

            /// <summary>
            /// Holds the key for EnableBluetooth.Message
            /// </summary>
            public static string Message
            {
                get { return "EnableBluetooth.Message"; }
            }

            /// <summary>
            /// Holds the key for EnableBluetooth.EnableButton
            /// </summary>
            public static string EnableButton
            {
                get { return "EnableBluetooth.EnableButton"; }
            }

            /// <summary>
            /// Holds the key for EnableBluetooth.ContinueButton
            /// </summary>
            public static string ContinueButton
            {
                get { return "EnableBluetooth.ContinueButton"; }
            }

            /// <summary>
            /// Describes the keys for the platform specific descriptions
            /// </summary>
            public partial class Description
            {
                /// <summary>
                /// Holds the key for EnableBluetooth.Description.Android
                /// </summary>
                public static string Android
                {
                    // The platform name is the last segment of the key, so each platform has its
                    // own entry.
                    get { return "EnableBluetooth.Description.Android"; }
                }

                /// <summary>
                /// Holds the key for EnableBluetooth.Description.iOS
                /// </summary>
                public static string iOS
                {
                    // The key keeps the lower-case "iOS" spelling, and the translation file has to
                    // match that case.
                    get { return "EnableBluetooth.Description.iOS"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the NanoCom instructions
        /// </summary>
        public partial class NanoComInstructions
        {
            /// <summary>
            /// Holds the key for NanoComInstructions.Title
            /// </summary>
            public static string Title
            {
                get { return "NanoComInstructions.Title"; }
            }

            /// <summary>
            /// Describes keys for the NanoComInstructions menu
            /// </summary>
            public partial class Menu
            {
                /// <summary>
                /// Holds the key for NanoComInstructions.Menu.Connect
                /// </summary>
                public static string Connect
                {
                    get { return "NanoComInstructions.Menu.Connect"; }
                }
            }

            /// <summary>
            /// Describes keys for the NanoComInstructions EnablePairing page
            /// </summary>
            public partial class EnablePairing
            {
                /// <summary>
                /// Holds the key for NanoComInstructions.EnablePairing.Title
                /// </summary>
                public static string Title
                {
                    get { return "NanoComInstructions.EnablePairing.Title"; }
                }

                /// <summary>
                /// Holds the key for NanoComInstructions.EnablePairing.Description
                /// </summary>
                public static string Description
                {
                    get { return "NanoComInstructions.EnablePairing.Description"; }
                }
            }
            /// <summary>
            /// Describes keys for the NanoComInstructions Ready page
            /// </summary>
            public partial class Ready
            {
                /// <summary>
                /// Holds the key for NanoComInstructions.Ready.Title
                /// </summary>
                public static string Title
                {
                    get { return "NanoComInstructions.Ready.Title"; }
                }

                /// <summary>
                /// Holds the key for NanoComInstructions.Ready.Description
                /// </summary>
                public static string Description
                {
                    get { return "NanoComInstructions.Ready.Description"; }
                }
            }
            /// <summary>
            /// Describes keys for the NanoComInstructions TurnOn page
            /// </summary>
            public partial class TurnOn
            {
                /// <summary>
                /// Describes keys for the NanoComInstructions TurnOn.Title page
                /// </summary>
                public partial class Title
                {
                    /// <summary>
                    /// Holds the key for NanoComInstructions.TurnOn.Title.Android
                    /// </summary>
                    public static string Android
                    {
                        // Title is a nested class here rather than a property, so the key takes
                        // one more segment. NanoComInstructions.TurnOn.Title has no key of its
                        // own, only these two platform keys.
                        get { return "NanoComInstructions.TurnOn.Title.Android"; }
                    }

                    /// <summary>
                    /// Holds the key for NanoComInstructions.TurnOn.Title.iOS
                    /// </summary>
                    public static string iOS
                    {
                        get { return "NanoComInstructions.TurnOn.Title.iOS"; }
                    }
                }

                /// <summary>
                /// Holds the key for NanoComInstructions.TurnOn.Description
                /// </summary>
                public static string Description
                {
                    // Description remains a plain property beside the nested Title class. Its key
                    // has three segments, while the titles have four.
                    get { return "NanoComInstructions.TurnOn.Description"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the pairing introduction
        /// </summary>
        public partial class PairingIntroduction
        {
            /// <summary>
            /// Holds the key for PairingIntroduction.Title
            /// </summary>
            public static string Title
            {
                get { return "PairingIntroduction.Title"; }
            }

            /// <summary>
            /// Holds the key for PairingIntroduction.Message
            /// </summary>
            public static string Message
            {
                get { return "PairingIntroduction.Message"; }
            }

            /// <summary>
            /// Holds the key for PairingIntroduction.ContinueButton
            /// </summary>
            public static string ContinueButton
            {
                get { return "PairingIntroduction.ContinueButton"; }
            }
        }

        /// <summary>
        /// Describes keys for the pairing instructions
        /// </summary>
        public partial class PairingInstructions
        {
            /// <summary>
            /// Holds the key for PairingInstructions.Title
            /// </summary>
            public static string Title
            {
                get { return "PairingInstructions.Title"; }
            }

            /// <summary>
            /// Holds the key for PairingInstructions.Instructions
            /// </summary>
            public static string Instructions
            {
                get { return "PairingInstructions.Instructions"; }
            }

            /// <summary>
            /// Holds the key for PairingInstructions.ConnectButton
            /// </summary>
            public static string ConnectButton
            {
                get { return "PairingInstructions.ConnectButton"; }
            }

            /// <summary>
            /// Describes keys for the PairingInstructions accessories
            /// </summary>
            public partial class Accessories
            {
                /// <summary>
                /// Holds the key for PairingInstructions.Accessories.ComPilot2
                /// </summary>
                public static string ComPilot2
                {
                    get { return "PairingInstructions.Accessories.ComPilot2"; }
                }

                /// <summary>
                /// Holds the key for PairingInstructions.Accessories.NanoCom
                /// </summary>
                public static string NanoCom
                {
                    get { return "PairingInstructions.Accessories.NanoCom"; }
                }
            }

            /// <summary>
            /// Describes keys for the PairingInstructions menu
            /// </summary>
            public partial class Menu
            {
                /// <summary>
                /// Describes keys for the PairingInstructions menu connect
                /// </summary>
                public partial class Connect
                {
                    /// <summary>
                    /// Holds the key for PairingInstructions.Menu.Connect.Title
                    /// </summary>
                    public static string Title
                    {
                        // Connect is a nested class under Menu, so this title key has four
                        // segments.
                        get { return "PairingInstructions.Menu.Connect.Title"; }
                    }
                }
            }
        }

        /// <summary>
        /// Describes keys for the settings
        /// </summary>
        public partial class Settings
        {
            /// <summary>
            /// Holds the key for Settings.Title
            /// </summary>
            public static string Title
            {
                get { return "Settings.Title"; }
            }

            /// <summary>
            /// Holds the key for Settings.Configuration
            /// </summary>
            public static string Configuration
            {
                get { return "Settings.Configuration"; }
            }
            
            /// <summary>
            /// Holds the key for Settings.ConnectionStatus
            /// </summary>
            public static string ConnectionStatus
            {
                get { return "Settings.ConnectionStatus"; }
            }

            /// <summary>
            /// Holds the key for Settings.AccessoryConfiguration
            /// </summary>
            public static string AccessoryConfiguration
            {
                get { return "Settings.AccessoryConfiguration"; }
            }

            /// <summary>
            /// Holds the key for Settings.AppSettings
            /// </summary>
            public static string AppSettings
            {
                get { return "Settings.AppSettings"; }
            }

            /// <summary>
            /// Holds the key for Settings.Help
            /// </summary>
            public static string Help
            {
                get { return "Settings.Help"; }
            }

            /// <summary>
            /// Holds the key for Settings.VersionString
            /// </summary>
            public static string VersionString
            {
                // The name suggests a string with a version inserted. Translations should keep
                // whatever placeholder the calling code fills in.
                get { return "Settings.VersionString"; }
            }

            /// <summary>
            /// Describes keys for the settings easy interface
            /// </summary>
            public partial class EasyInterface
            {
                /// <summary>
                /// Holds the key for Settings.EasyInterface.Title
                /// </summary>
                public static string Title
                {
                    get { return "Settings.EasyInterface.Title"; }
                }

                /// <summary>
                /// Holds the key for Settings.EasyInterface.Description
                /// </summary>
                public static string Description
                {
                    get { return "Settings.EasyInterface.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the EasyInterfaceSwitch type
            /// </summary>
            public partial class EasyInterfaceSwitch
            {
                /// <summary>
                /// Holds the key for Settings.EasyInterfaceSwitch.On
                /// </summary>
                public static string On
                {
                    // The switch texts live under their own class segment, separate from the
                    // EasyInterface title and description.
                    get { return "Settings.EasyInterfaceSwitch.On"; }
                }

                /// <summary>
                /// Holds the key for Settings.EasyInterfaceSwitch.Off
                /// </summary>
                public static string Off
                {
                    get { return "Settings.EasyInterfaceSwitch.Off"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the AppSettings
        /// </summary>
        public partial class AppSettings
        {
            /// <summary>
            /// Holds the key for AppSettings.Title
            /// </summary>
            public static string Title
            {
                get { return "AppSettings.Title"; }
            }

            /// <summary>
            /// Holds the key for AppSettings.PairStreamer
            /// </summary>
            public static string PairStreamer
            {
                get { return "AppSettings.PairStreamer"; }
            }

            /// <summary>
            /// Holds the key for AppSettings.ViewIntroduction
            /// </summary>
            public static string ViewIntroduction
            {
                get { return "AppSettings.ViewIntroduction"; }
            }

            /// <summary>
            /// Holds the key for AppSettings.Language
            /// </summary>
            public static string Language
            {
                get { return "AppSettings.Language"; }
            }

            /// <summary>
            /// Describes keys for the AppSettings DemoMode headline
            /// </summary>
            public partial class DemoMode
            {
                /// <summary>
                /// Holds the key for AppSettings.DemoMode.Title
                /// </summary>
                public static string Title
                {
                    get { return "AppSettings.DemoMode.Title"; }
                }

                /// <summary>
                /// Holds the key for AppSettings.DemoMode.Description
                /// </summary>
                public static string Description
                {
                    get { return "AppSettings.DemoMode.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the AppSettings DemoModeSwitch type
            /// </summary>
            public partial class DemoModeSwitch
            {
                /// <summary>
                /// Holds the key for AppSettings.DemoModeSwitch.On
                /// </summary>
                public static string On
                {
                    // This key is separate from the EasyInterfaceSwitch and
                    // AccessoryConfiguration.Switch texts, even though the meanings match.
                    get { return "AppSettings.DemoModeSwitch.On"; }
                }

                /// <summary>
                /// Holds the key for AppSettings.DemoModeSwitch.Off
                /// </summary>
                public static string Off
                {
                    get { return "AppSettings.DemoModeSwitch.Off"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the help
        /// </summary>
        public partial class Help
        {
            /// <summary>
            /// Holds the key for Help.Title
            /// </summary>
            public static string Title
            {
                get { return "Help.Title"; }
            }

            /// <summary>
            /// Holds the key for Help.ComPilot2Instructions
            /// </summary>
            public static string ComPilot2Instructions
            {
                get { return "Help.ComPilot2Instructions"; }
            }

            /// <summary>
            /// Holds the key for Help.ComPilotAirInstructions
            /// </summary>
            public static string ComPilotAirInstructions
            {
                get { return "Help.ComPilotAirInstructions"; }
            }

            /// <summary>
            /// Holds the key for Help.Troubleshooting
            /// </summary>
            public static string Troubleshooting
            {
                get { return "Help.Troubleshooting"; }
            }

            /// <summary>
            /// Holds the key for Help.Support
            /// </summary>
            public static string Support
            {
                get { return "Help.Support"; }
            }

            /// <summary>
            /// Holds the key for Help.Links
            /// </summary>
            public static string Links
            {
                get { return "Help.Links"; }
            }

            /// <summary>
            /// Holds the key for Help.About
            /// </summary>
            public static string About
            {
                get { return "Help.About"; }
            }

            /// <summary>
            /// Holds the key for Help.Privacy
            /// </summary>
            public static string Privacy
            {
                get { return "Help.Privacy"; }
            }

            /// <summary>
            /// Describes keys for the help instructions
            /// </summary>
            public partial class Instructions
            {
                /// <summary>
                /// Holds the key for Help.Instructions.Title
                /// </summary>
                public static string Title
                {
                    get { return "Help.Instructions.Title"; }
                }

                /// <summary>
                /// Holds the key for Help.Instructions.Buttons
                /// </summary>
                public static string Buttons
                {
                    get { return "Help.Instructions.Buttons"; }
                }

                /// <summary>
                /// Holds the key for Help.Instructions.Inputs
                /// </summary>
                public static string Inputs
                {
                    get { return "Help.Instructions.Inputs"; }
                }

                /// <summary>
                /// Holds the key for Help.Instructions.IndicatorLights
                /// </summary>
                public static string IndicatorLights
                {
                    get { return "Help.Instructions.IndicatorLights"; }
                }

                /// <summary>
                /// Holds the key for Help.Instructions.Other
                /// </summary>
                public static string Other
                {
                    get { return "Help.Instructions.Other"; }
                }

                /// <summary>
                /// Describes keys for the ComPilot2 instructions
                /// </summary>
                public partial class ComPilot2
                {
                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title01
                    /// </summary>
                    public static string Title01
                    {
                        // These titles are numbered with two digits. The zero padding is part of
                        // the key, so "Title1" would not match.
                        get { return "Help.Instructions.ComPilot2.Title01"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title02
                    /// </summary>
                    public static string Title02
                    {
                        get { return "Help.Instructions.ComPilot2.Title02"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title03
                    /// </summary>
                    public static string Title03
                    {
                        get { return "Help.Instructions.ComPilot2.Title03"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title04
                    /// </summary>
                    public static string Title04
                    {
                        get { return "Help.Instructions.ComPilot2.Title04"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title05
                    /// </summary>
                    public static string Title05
                    {
                        get { return "Help.Instructions.ComPilot2.Title05"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title06
                    /// </summary>
                    public static string Title06
                    {
                        get { return "Help.Instructions.ComPilot2.Title06"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title07
                    /// </summary>
                    public static string Title07
                    {
                        get { return "Help.Instructions.ComPilot2.Title07"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title08
                    /// </summary>
                    public static string Title08
                    {
                        get { return "Help.Instructions.ComPilot2.Title08"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title09
                    /// </summary>
                    public static string Title09
                    {
                        get { return "Help.Instructions.ComPilot2.Title09"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title10
                    /// </summary>
                    public static string Title10
                    {
                        // The two-digit numbering continues past nine, so the keys sort in order
                        // as text.
                        get { return "Help.Instructions.ComPilot2.Title10"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title11
                    /// </summary>
                    public static string Title11
                    {
                        get { return "Help.Instructions.ComPilot2.Title11"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title12
                    /// </summary>
                    public static string Title12
                    {
                        get { return "Help.Instructions.ComPilot2.Title12"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilot2.Title13
                    /// </summary>
                    public static string Title13
                    {
                        // This is the last ComPilot2 instruction title. The class holds thirteen
                        // keys, Title01 to Title13.
                        get { return "Help.Instructions.ComPilot2.Title13"; }
                    }
                }

                /// <summary>
                /// Describes keys for the ComPilotAir instructions
                /// </summary>
                public partial class ComPilotAir
                {
                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title01
                    /// </summary>
                    public static string Title01
                    {
                        // The ComPilotAir numbering restarts at 01 under its own path, so the keys
                        // do not clash with the ComPilot2 titles.
                        get { return "Help.Instructions.ComPilotAir.Title01"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title02
                    /// </summary>
                    public static string Title02
                    {
                        get { return "Help.Instructions.ComPilotAir.Title02"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title03
                    /// </summary>
                    public static string Title03
                    {
                        get { return "Help.Instructions.ComPilotAir.Title03"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title04
                    /// </summary>
                    public static string Title04
                    {
                        get { return "Help.Instructions.ComPilotAir.Title04"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title05
                    /// </summary>
                    public static string Title05
                    {
                        get { return "Help.Instructions.ComPilotAir.Title05"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title06
                    /// </summary>
                    public static string Title06
                    {
                        get { return "Help.Instructions.ComPilotAir.Title06"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title07
                    /// </summary>
                    public static string Title07
                    {
                        get { return "Help.Instructions.ComPilotAir.Title07"; }
                    }

                    /// <summary>
                    /// Holds the key for Help.Instructions.ComPilotAir.Title08
                    /// </summary>
                    public static string Title08
                    {
                        // This is the last ComPilotAir title. The class holds eight keys.
                        get { return "Help.Instructions.ComPilotAir.Title08"; }
                    }
                }
            }

            /// <summary>
            /// Describes keys for the Help apps
            /// </summary>
            public partial class Apps
            {
                /// <summary>
                /// Holds the key for Help.Apps.Title
                /// </summary>
                public static string Title
                {
                    get { return "Help.Apps.Title"; }
                }

                /// <summary>
                /// Holds the key for Help.Apps.SupportApp
                /// </summary>
                public static string SupportApp
                {
                    get { return "Help.Apps.SupportApp"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the support
        /// </summary>
        public partial class Support
        {
            /// <summary>
            /// Describes keys for the support FAQ
            /// </summary>
            public partial class FAQ
            {
                /// <summary>
                /// Holds the key for Support.FAQ.Title
                /// </summary>
                public static string Title
                {
                    // Support holds no keys of its own, only sub-classes. Each section key has
                    // three segments.
                    get { return "Support.FAQ.Title"; }
                }

                /// <summary>
                /// Holds the key for Support.FAQ.Description
                /// </summary>
                public static string Description
                {
                    get { return "Support.FAQ.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the support troubleshooting
            /// </summary>
            public partial class Troubleshooting
            {
                /// <summary>
                /// Holds the key for Support.Troubleshooting.Title
                /// </summary>
                public static string Title
                {
                    get { return "Support.Troubleshooting.Title"; }
                }

                /// <summary>
                /// Holds the key for Support.Troubleshooting.Description
                /// </summary>
                public static string Description
                {
                    get { return "Support.Troubleshooting.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the support connection
            /// </summary>
            public partial class Connection
            {
                /// <summary>
                /// Holds the key for Support.Connection.Title
                /// </summary>
                public static string Title
                {
                    get { return "Support.Connection.Title"; }
                }

                /// <summary>
                /// Holds the key for Support.Connection.Description
                /// </summary>
                public static string Description
                {
                    get { return "Support.Connection.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the support UserGuide
            /// </summary>
            public partial class UserGuide
            {
                /// <summary>
                /// Holds the key for Support.UserGuide.Title
                /// </summary>
                public static string Title
                {
                    get { return "Support.UserGuide.Title"; }
                }

                /// <summary>
                /// Holds the key for Support.UserGuide.Description
                /// </summary>
                public static string Description
                {
                    get { return "Support.UserGuide.Description"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the links
        /// </summary>
        public partial class Links
        {
            /// <summary>
            /// Describes keys for the links RcApp type
            /// </summary>
            public partial class RcApp
            {
                /// <summary>
                /// Holds the key for Links.RcApp.Caption
                /// </summary>
                public static string Caption
                {
                    // Each link pairs a Caption key with a Url key under the same class. Adding a
                    // link means adding both.
                    get { return "Links.RcApp.Caption"; }
                }

                /// <summary>
                /// Holds the key for Links.RcApp.Url
                /// </summary>
                public static string Url
                {
                    // The URL text itself is looked up through the translation files by this key,
                    // so it can differ per language.
                    get { return "Links.RcApp.Url"; }
                }
            }

            /// <summary>
            /// Describes keys for the links ComPilot2 type
            /// </summary>
            public partial class ComPilot2
            {
                /// <summary>
                /// Holds the key for Links.ComPilot2.Caption
                /// </summary>
                public static string Caption
                {
                    get { return "Links.ComPilot2.Caption"; }
                }

                /// <summary>
                /// Holds the key for Links.ComPilot2.Url
                /// </summary>
                public static string Url
                {
                    get { return "Links.ComPilot2.Url"; }
                }
            }

            /// <summary>
            /// Describes keys for the links ComPilotAir type
            /// </summary>
            public partial class ComPilotAir
            {
                /// <summary>
                /// Holds the key for Links.ComPilotAir.Caption
                /// </summary>
                public static string Caption
                {
                    get { return "Links.ComPilotAir.Caption"; }
                }

                /// <summary>
                /// Holds the key for Links.ComPilotAir.Url
                /// </summary>
                public static string Url
                {
                    get { return "Links.ComPilotAir.Url"; }
                }
            }

            /// <summary>
            /// Describes keys for the links YouTube type
            /// </summary>
            public partial class YouTube
            {
                /// <summary>
                /// Holds the key for Links.YouTube.Caption
                /// </summary>
                public static string Caption
                {
                    get { return "Links.YouTube.Caption"; }
                }

                /// <summary>
                /// Holds the key for Links.YouTube.Url
                /// </summary>
                public static string Url
                {
                    get { return "Links.YouTube.Url"; }
                }
            }

            /// <summary>
            /// Describes keys for the links Hearinglikeme type
            /// </summary>
            public partial class Hearinglikeme
            {
                /// <summary>
                /// Holds the key for Links.Hearinglikeme.Caption
                /// </summary>
                public static string Caption
                {
                    get { return "Links.Hearinglikeme.Caption"; }
                }

                /// <summary>
                /// Holds the key for Links.Hearinglikeme.Url
                /// </summary>
                public static string Url
                {
                    get { return "Links.Hearinglikeme.Url"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the about
        /// </summary>
        public partial class About
        {
            /// <summary>
            /// Describes keys for the about RcApp type
            /// </summary>
            public partial class RcApp
            {
                /// <summary>
                /// Holds the key for About.RcApp.Title
                /// </summary>
                public static string Title
                {
                    get { return "About.RcApp.Title"; }
                }

                /// <summary>
                /// Holds the key for About.RcApp.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.RcApp.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the about Compatibility type
            /// </summary>
            public partial class Compatibility
            {
                /// <summary>
                /// Holds the key for About.Compatibility.Title
                /// </summary>
                public static string Title
                {
                    get { return "About.Compatibility.Title"; }
                }

                /// <summary>
                /// Holds the key for About.Compatibility.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.Compatibility.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the about Functionality type
            /// </summary>
            public partial class Functionality
            {
                /// <summary>
                /// Holds the key for About.Functionality.Title
                /// </summary>
                public static string Title
                {
                    get { return "About.Functionality.Title"; }
                }

                /// <summary>
                /// Holds the key for About.Functionality.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.Functionality.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the about TermsOfUse type
            /// </summary>
            public partial class TermsOfUse
            {
                /// <summary>
                /// Holds the key for About.TermsOfUse.Title
                /// </summary>
                public static string Title
                {
                    get { return "About.TermsOfUse.Title"; }
                }

                /// <summary>
                /// Holds the key for About.TermsOfUse.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.TermsOfUse.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the about Elroto type
            /// </summary>
            public partial class Elroto
            {
                /// <summary>
                /// Holds the key for About.Elroto.Title
                /// </summary>
                public static string Title
                {
                    // This key follows the same Title and Description pairing as the other About
                    // sections.
                    get { return "About.Elroto.Title"; }
                }

                /// <summary>
                /// Holds the key for About.Elroto.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.Elroto.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the about Manufacturer type
            /// </summary>
            public partial class Manufacturer
            {
                /// <summary>
                /// Holds the key for About.Manufacturer.Title
                /// </summary>
                public static string Title
                {
                    get { return "About.Manufacturer.Title"; }
                }

                /// <summary>
                /// Holds the key for About.Manufacturer.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.Manufacturer.Description"; }
                }
            }

            /// <summary>
            /// Describes keys for the about Disclaimer type
            /// </summary>
            public partial class Disclaimer
            {
                /// <summary>
                /// Holds the key for About.Disclaimer.Title
                /// </summary>
                public static string Title
                {
                    get { return "About.Disclaimer.Title"; }
                }

                /// <summary>
                /// Holds the key for About.Disclaimer.Description
                /// </summary>
                public static string Description
                {
                    get { return "About.Disclaimer.Description"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the accessory connectivity
        /// </summary>
        public partial class AccessoryConnectivity
        {
            /// <summary>
            /// Holds the key for AccessoryConnectivity.Title
            /// </summary>
            public static string Title
            {
                get { return "AccessoryConnectivity.Title"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.MobileLabel
            /// </summary>
            public static string MobileLabel
            {
                get { return "AccessoryConnectivity.MobileLabel"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.ComPilot2Label
            /// </summary>
            public static string ComPilot2Label
            {
                get { return "AccessoryConnectivity.ComPilot2Label"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.ComPilotAir2Label
            /// </summary>
            public static string ComPilotAir2Label
            {
                get { return "AccessoryConnectivity.ComPilotAir2Label"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.LeftHiLabel
            /// </summary>
            public static string LeftHiLabel
            {
                get { return "AccessoryConnectivity.LeftHiLabel"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.RightHiLabel
            /// </summary> 
            public static string RightHiLabel
            {
                // This key follows the same path rule as its siblings, the class name plus the
                // member name.
                get { return "AccessoryConnectivity.RightHiLabel"; }
            }
            
            /// <summary>
            /// Holds the key for AccessoryConnectivity.CrosInstrumentLabel
            /// </summary> 
            public static string CrosInstrumentLabel
            {
                get { return "AccessoryConnectivity.CrosInstrumentLabel"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.CheckLeft
            /// </summary>
            public static string CheckLeft
            {
                get { return "AccessoryConnectivity.CheckLeft"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.CheckRight
            /// </summary>
            public static string CheckRight
            {
                get { return "AccessoryConnectivity.CheckRight"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.LeftUserQuery
            /// </summary>
            public static string LeftUserQuery
            {
                get { return "AccessoryConnectivity.LeftUserQuery"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConnectivity.RightUserQuery
            /// </summary>
            public static string RightUserQuery
            {
                get { return "AccessoryConnectivity.RightUserQuery"; }
            }
        }

        /// <summary>
        /// Describes keys for the AccessoryConfiguration menu
        /// </summary>
        public partial class AccessoryConfiguration
        {
            /// <summary>
            /// Holds the key for AccessoryConfiguration.Title
            /// </summary>
            public static string Title
            {
                get { return "AccessoryConfiguration.Title"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.ButtonConfiguration
            /// </summary>
            public static string ButtonConfiguration
            {
                get { return "AccessoryConfiguration.ButtonConfiguration"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.DialingOptions
            /// </summary>
            public static string DialingOptions
            {
                get { return "AccessoryConfiguration.DialingOptions"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.DuringCallOptions
            /// </summary>
            public static string DuringCallOptions
            {
                get { return "AccessoryConfiguration.DuringCallOptions"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.Messages
            /// </summary>
            public static string Messages
            {
                get { return "AccessoryConfiguration.Messages"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.AlertType
            /// </summary>
            public static string AlertType
            {
                get { return "AccessoryConfiguration.AlertType"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.MainButtonName
            /// </summary>
            public static string MainButtonName
            {
                get { return "AccessoryConfiguration.MainButtonName"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.FunctionButtonName
            /// </summary>
            public static string FunctionButtonName
            {
                get { return "AccessoryConfiguration.FunctionButtonName"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.LongPressInstruction
            /// </summary>
            public static string LongPressInstruction
            {
                get { return "AccessoryConfiguration.LongPressInstruction"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.LockButtons
            /// </summary>
            public static string LockButtons
            {
                get { return "AccessoryConfiguration.LockButtons"; }
            }

            /// <summary>
            /// Holds the key for AccessoryConfiguration.StartPairingMode
            /// </summary>
            public static string StartPairingMode
            {
                get { return "AccessoryConfiguration.StartPairingMode"; }
            }

            /// <summary>
            /// Describes keys for the CallerIdSwitch control
            /// </summary>
            public partial class CallerIdSwitch
            {
                /// <summary>
                /// Holds the key for AccessoryConfiguration.CallerIdSwitch.Label
                /// </summary>
                public static string Label
                {
                    // CallerIdSwitch adds a segment, so its Label key is separate from the shared
                    // Switch on and off texts below.
                    get { return "AccessoryConfiguration.CallerIdSwitch.Label"; }
                }
            }

            /// <summary>
            /// Describes keys for the switches
            /// </summary>
            public partial class Switch
            {
                /// <summary>
                /// Holds the key for AccessoryConfiguration.Switch.OnText
                /// </summary>
                public static string OnText
                {
                    // These on and off texts sit under AccessoryConfiguration.Switch. They are
                    // distinct from the EasyInterfaceSwitch and DemoModeSwitch keys.
                    get { return "AccessoryConfiguration.Switch.OnText"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.Switch.OffText
                /// </summary>
                public static string OffText
                {
                    get { return "AccessoryConfiguration.Switch.OffText"; }
                }
            }

            /// <summary>
            /// Describes keys for the AlertMode type
            /// </summary>
            public partial class AlertMode
            {
                /// <summary>
                /// Holds the key for AccessoryConfiguration.AlertMode.Beep
                /// </summary>
                public static string Beep
                {
                    get { return "AccessoryConfiguration.AlertMode.Beep"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.AlertMode.Voice
                /// </summary>
                public static string Voice
                {
                    get { return "AccessoryConfiguration.AlertMode.Voice"; }
                }
            }

            /// <summary>
            /// Describes keys for the VoiceAlertLevel type
            /// </summary>
            public partial class VoiceAlertLevel
            {
                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLevel.WarningsOnly
                /// </summary>
                public static string WarningsOnly
                {
                    get { return "AccessoryConfiguration.VoiceAlertLevel.WarningsOnly"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLevel.Standard
                /// </summary>
                public static string Standard
                {
                    get { return "AccessoryConfiguration.VoiceAlertLevel.Standard"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLevel.Detailed
                /// </summary>
                public static string Detailed
                {
                    get { return "AccessoryConfiguration.VoiceAlertLevel.Detailed"; }
                }
                
                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLevel.Title
                /// </summary>
                public static string Title
                {
                    // Title sits beside the level values in the same class, so its key shares the
                    // "VoiceAlertLevel." prefix with them.
                    get { return "AccessoryConfiguration.VoiceAlertLevel.Title"; }
                }
            }

            /// <summary>
            /// Describes keys for the VoiceAlertLanguage type
            /// </summary>
            public partial class VoiceAlertLanguage
            {
                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.AmericanEnglish
                /// </summary>
                public static string AmericanEnglish
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.AmericanEnglish"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.French
                /// </summary>
                public static string French
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.French"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.Italian
                /// </summary>
                public static string Italian
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.Italian"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.German
                /// </summary>
                public static string German
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.German"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.SpanishEuropean
                /// </summary>
                public static string SpanishEuropean
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.SpanishEuropean"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.BrazilianPortuguese
                /// </summary>
                public static string BrazilianPortuguese
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.BrazilianPortuguese"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.MandarinChinese
                /// </summary>
                public static string MandarinChinese
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.MandarinChinese"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.Polish
                /// </summary>
                public static string Polish
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.Polish"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.Dutch
                /// </summary>
                public static string Dutch
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.Dutch"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.Japanese
                /// </summary>
                public static string Japanese
                {
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.Japanese"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.VoiceAlertLanguage.Title
                /// </summary>
                public static string Title
                {
                    // Title sits beside the language values, so its key shares the
                    // "VoiceAlertLanguage." prefix.
                    get { return "AccessoryConfiguration.VoiceAlertLanguage.Title"; }
                }
            }

            /// <summary>
            /// Describes keys for the ButtonFunction type
            /// </summary>
            public partial class ButtonFunction
            {
                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.Select
                /// </summary>
                public static string Select
                {
                    // Select and None are keys in the same list as the button actions. Each needs
                    // its own translation.
                    get { return "AccessoryConfiguration.ButtonFunction.Select"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.None
                /// </summary>
                public static string None
                {
                    get { return "AccessoryConfiguration.ButtonFunction.None"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.VoiceDial
                /// </summary>
                public static string VoiceDial
                {
                    get { return "AccessoryConfiguration.ButtonFunction.VoiceDial"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.Redial
                /// </summary>
                public static string Redial
                {
                    get { return "AccessoryConfiguration.ButtonFunction.Redial"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.SpeedDial
                /// </summary>
                public static string SpeedDial
                {
                    get { return "AccessoryConfiguration.ButtonFunction.SpeedDial"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.Transfer
                /// </summary>
                public static string Transfer
                {
                    get { return "AccessoryConfiguration.ButtonFunction.Transfer"; }
                }

                /// <summary>
                /// Holds the key for AccessoryConfiguration.ButtonFunction.Hold
                /// </summary>
                public static string Hold
                {
                    get { return "AccessoryConfiguration.ButtonFunction.Hold"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the BatteryLowBanner. 
        /// </summary>
        public partial class BatteryLowBanner
        {
            /// <summary>
            /// Holds the key for BatteryLowBanner.Message
            /// </summary>
            public static string Message
            {
                // Each banner class holds a single Message key named after its class. Adding a
                // banner means adding both the class and its key.
                get { return "BatteryLowBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the ConnectionLostBanner.
        /// </summary>
        public partial class ConnectionLostBanner
        {
            /// <summary>
            /// Holds the key for ConnectionLostBanner.Message
            /// </summary>
            public static string Message
            {
                get { return "ConnectionLostBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the NotFittedBanner.
        /// </summary>
        public partial class NotFittedBanner
        {
            /// <summary>
            /// Holds the key for NotFittedBanner.Message
            /// </summary>
            public static string Message
            {
                get { return "NotFittedBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the InvalidFittingBanner.
        /// </summary>
        public partial class InvalidFittingBanner
        {
            /// <summary>
            /// Holds the key for InvalidFittingBanner.Message
            /// </summary>
            public static string Message
            {
                get { return "InvalidFittingBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the ApplicationUpgradeRequiredBanner.
        /// </summary>
        public partial class ApplicationUpgradeRequiredBanner
        {
            /// <summary>
            /// Holds the key for ApplicationUpgradeRequiredBanner.Message
            /// </summary>
            public static string Message
            {
                get { return "ApplicationUpgradeRequiredBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the StreamerDisabledBanner.
        /// </summary>
        public partial class StreamerDisabledBanner
        {
            /// <summary>
            /// Holds the key for StreamerDisabledBanner.Message
            /// </summary>
            public static string Message
            {
                get { return "StreamerDisabledBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the StreamerLowBatteryBanner.
        /// </summary>
        public partial class StreamerLowBatteryBanner
        {
            /// <summary>
            /// Holds the key for StreamerLowBatteryBanner.Message
            /// </summary>
            public static string Message
            {
                get { return "StreamerLowBatteryBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the StreamerVeryLowBatteryBanner.
        /// </summary>
        public partial class StreamerVeryLowBatteryBanner
        {
            /// <summary>
            /// Holds the key for StreamerVeryLowBatteryBanner.Message
            /// </summary>
            public static string Message
            {
                // This key is distinct from StreamerLowBatteryBanner.Message above and from
                // BatteryLowBanner.Message.
                get { return "StreamerVeryLowBatteryBanner.Message"; }
            }
        }

        /// <summary>
        /// Describes keys for the troubleshooting
        /// </summary>
        public partial class Troubleshooting
        {
            /// <summary>
            /// Holds the key for Troubleshooting.Title
            /// </summary>
            public static string Title
            {
                // Troubleshooting.Title is a different key from Help.Troubleshooting and
                // Support.Troubleshooting.Title.
                get { return "Troubleshooting.Title"; }
            }

            /// <summary>
            /// Holds the key for Troubleshooting.StreamingCheck
            /// </summary>
            public static string StreamingCheck
            {
                get { return "Troubleshooting.StreamingCheck"; }
            }

            /// <summary>
            /// Describes keys for the troubleshooting Problem type
            /// </summary>
            public partial class Problem
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem.Title"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting Solution type
            /// </summary>
            public partial class Solution
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Solution.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Solution.Title"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 01
            /// </summary>
            public partial class Problem01
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem01.Title
                /// </summary>
                public static string Title
                {
                    // The problem entries are numbered with two digits, and each has a Title, a
                    // Description and a Solution key. This class is distinct from the generic
                    // Problem class above.
                    get { return "Troubleshooting.Problem01.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem01.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem01.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem01.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem01.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 02
            /// </summary>
            public partial class Problem02
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem02.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem02.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem02.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem02.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem02.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem02.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 03
            /// </summary>
            public partial class Problem03
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem03.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem03.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem03.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem03.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem03.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem03.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 04
            /// </summary>
            public partial class Problem04
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem04.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem04.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem04.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem04.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem04.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem04.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 05
            /// </summary>
            public partial class Problem05
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem05.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem05.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem05.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem05.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem05.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem05.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 06
            /// </summary>
            public partial class Problem06
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem06.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem06.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem06.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem06.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem06.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem06.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 07
            /// </summary>
            public partial class Problem07
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem07.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem07.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem07.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem07.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem07.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem07.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 08
            /// </summary>
            public partial class Problem08
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem08.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem08.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem08.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem08.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem08.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem08.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 09
            /// </summary>
            public partial class Problem09
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem09.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem09.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem09.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem09.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem09.Solution
                /// </summary>
                public static string Solution
                {
                    get { return "Troubleshooting.Problem09.Solution"; }
                }
            }

            /// <summary>
            /// Describes keys for the troubleshooting problem type 10
            /// </summary>
            public partial class Problem10
            {
                /// <summary>
                /// Holds the key for Troubleshooting.Problem10.Title
                /// </summary>
                public static string Title
                {
                    get { return "Troubleshooting.Problem10.Title"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem10.Description
                /// </summary>
                public static string Description
                {
                    get { return "Troubleshooting.Problem10.Description"; }
                }

                /// <summary>
                /// Holds the key for Troubleshooting.Problem10.Solution
                /// </summary>
                public static string Solution
                {
                    // This is the last numbered problem. Troubleshooting holds ten problem
                    // classes, Problem01 to Problem10.
                    get { return "Troubleshooting.Problem10.Solution"; }
                }
            }
        }

        /// <summary>
        /// Describes the DemoBar
        /// </summary>
        public partial class DemoBar
        {
            /// <summary>
            /// Holds the key for DemoBar.Message
            /// </summary>
            public static string Message
            {
                get { return "DemoBar.Message"; }
            }
            /// <summary>
            /// Describes the DemoBar alert dialog
            /// </summary>
            public partial class ExitDemoModeDialog
            {
                /// <summary>
                /// Holds the key for DemoBar.ExitDemoModeDialog.Message
                /// </summary>
                public static string Message
                {
                    // This key sits one segment below DemoBar.Message, so the two are separate
                    // entries.
                    get { return "DemoBar.ExitDemoModeDialog.Message"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the Remote Control App.
        /// </summary>
        public partial class Dubai
        {
            /// <summary>
            /// Describes keys for the RcApp.
            /// </summary>
            public partial class RcApp
            {
                /// <summary>
                /// Describes some additional keys for the RcApp on iOS.
                /// </summary>
                public partial class iOS
                {

                    /// <summary>
                    /// Describes the keys for the error messages on iOS.
                    /// </summary>
                    public partial class Exception
                    {
                        /// <summary>
                        /// Holds the key for Dubai.RcApp.iOS.Exception.Title
                        /// </summary>
                        public static string Title
                        {
                            // The path runs through four nested classes, so the key has five
                            // segments. Every class name here appears in the string.
                            get { return "Dubai.RcApp.iOS.Exception.Title"; }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Describes keys for the the Zoom Control buttons
        /// </summary>
        public partial class ZoomPositionDialog
        {
            /// <summary>
            /// Describes keys for the the Zoom Control messages
            /// </summary>
            public partial class Message
            {
                /// <summary>
                /// Holds the key for ZoomPositionDialog.Message.Selection
                /// </summary>
                public static string Selection
                {
                    // This is the only key under ZoomPositionDialog, and it is three segments
                    // deep.
                    get { return "ZoomPositionDialog.Message.Selection"; }
                }
            }
        }

        /// <summary>
        /// Describes keys for the the Zoom Control subview
        /// </summary>
        public partial class ZoomControlElement
        {
            /// <summary>
            /// Holds the key for ZoomControlElement.Subtitle
            /// </summary>
            public static string Subtitle
            {
                // This key follows the same path rule as its siblings, the class name plus the
                // member name.
                get { return "ZoomControlElement.Subtitle"; }
            }
        }

        /// <summary>
        /// Describes keys for the the Privacy View
        /// </summary>
        public partial class Privacy
        {
            /// <summary>
            /// Describes keys for the the Privacy Policy View
            /// </summary>
            public partial class PrivacyPolicy
            {
                /// <summary>
                /// Holds the key for Privacy.PrivacyPolicy.Title
                /// </summary>
                public static string Title
                {
                    get { return "Privacy.PrivacyPolicy.Title"; }
                }

                /// <summary>
                /// Holds the key for Privacy.PrivacyPolicy.Description
                /// </summary>
                public static string Description
                {
                    get { return "Privacy.PrivacyPolicy.Description"; }
                }

                /// <summary>
                /// Holds the key for Privacy.PrivacyPolicy.Confirmation
                /// </summary>
                public static string Confirmation
                {
                    // This key follows the same path rule as the other PrivacyPolicy keys.
                    get { return "Privacy.PrivacyPolicy.Confirmation"; }
                }

                /// <summary>
                /// Holds the key for Privacy.PrivacyPolicy.ThankYou
                /// </summary>
                public static string ThankYou
                {
                    // This is the last key in the catalogue, under "Privacy.PrivacyPolicy.".
                    get { return "Privacy.PrivacyPolicy.ThankYou"; }
                }
            }
        }
    }
}
