/*
 * Supplies translation keys as read-only static string properties grouped in nested public
 * classes, so callers write a member path such as LocalizationKeys.Settings.Title instead of
 * typing key text by hand. Each getter returns a fixed literal that spells its own dotted path
 * below LocalizationKeys, so the class nesting and the key strings describe the same tree and must
 * be edited together. No type holds state, no member takes input, and nothing depends on call
 * order. The Enums branch nests four class levels deep before reaching its leaf keys. The
 * remaining branches sit directly under LocalizationKeys with names such as Settings or
 * ConnectionLostDialog, and their keys begin with that class name.
 */
namespace Norlebex.MobileApps.Localization
{
    /// <summary>
    /// String constants that correspond to translation keys.
    /// </summary>
    public class LocalizationKeys
    {
        /// <summary>
        /// The explicit empty constructor behaves like the compiler's default one. Every property
        /// in this file is static, so an instance of this or any nested class exposes nothing to
        /// read, and callers reach the keys through type names only.
        /// </summary>
        public LocalizationKeys ()
        {
        }
        /// <summary>
        /// This is the only key with no dot, because the property sits directly under
        /// LocalizationKeys, and that root name is never part of a key. Because the value comes
        /// from a getter and not a const, it is not a compile-time constant. C# will therefore
        /// reject it as a switch case label, an attribute argument or a default parameter value,
        /// even though each call returns the same literal.
        /// </summary>
        public static string ApplicationName { get { return "ApplicationName" ; } }
        
        /// <summary>
        /// This is the root of the deepest branch. Every key below it starts with "Enums." and then
        /// repeats, in order, the names of the nested classes on the way down to the property. If a
        /// nested class is moved or renamed without editing its literals, the member path and the
        /// key text stop matching, and nothing in the language reports it.
        /// </summary>
        public class Enums
        {
            public Enums ()
            {
            }

            /// <summary>
            /// Branch for keys prefixed Enums.UserInterface. It holds three subgroups,
            /// Localization, PairingWorkflow and Services, each of which ends in one class of leaf
            /// keys.
            /// </summary>
            public class UserInterface
            {
                public UserInterface ()
                {
                }

                /// <summary>
                /// This class is only a step in the path. Its name becomes the third key segment,
                /// so every leaf below reads
                /// Enums.UserInterface.Localization.BasicWord.&lt;member&gt;.
                /// </summary>
                public class Localization
                {
                    public Localization ()
                    {
                    }

                    /// <summary>
                    /// Fifteen single-word keys. Retry and Cancel also appear under
                    /// PairingFailedAction, and Left, Right and Both resemble the RemoteControl
                    /// keys. Each of these returns a different literal, so each can carry its own
                    /// translation, and picking the wrong class yields a different key.
                    /// </summary>
                    public class BasicWord
                    {
                        public BasicWord ()
                        {
                        }
                        /// <summary>
                        /// Worked example of the path rule:
                        /// LocalizationKeys.Enums.UserInterface.Localization.BasicWord.Cancel
                        /// returns "Enums.UserInterface.Localization.BasicWord.Cancel". That is the
                        /// access path with the leading "LocalizationKeys." dropped.
                        /// </summary>
                        public static string Cancel { get { return "Enums.UserInterface.Localization.BasicWord.Cancel" ; } }
                        public static string Continue { get { return "Enums.UserInterface.Localization.BasicWord.Continue" ; } }
                        public static string Left { get { return "Enums.UserInterface.Localization.BasicWord.Left" ; } }
                        public static string No { get { return "Enums.UserInterface.Localization.BasicWord.No" ; } }
                        public static string Ok { get { return "Enums.UserInterface.Localization.BasicWord.Ok" ; } }
                        public static string Retry { get { return "Enums.UserInterface.Localization.BasicWord.Retry" ; } }
                        public static string Right { get { return "Enums.UserInterface.Localization.BasicWord.Right" ; } }
                        public static string Yes { get { return "Enums.UserInterface.Localization.BasicWord.Yes" ; } }
                        /// <summary>
                        /// The members are not in alphabetical order. Nothing in this class depends
                        /// on member order, so a new key can go anywhere, provided its literal
                        /// follows the path rule.
                        /// </summary>
                        public static string Back { get { return "Enums.UserInterface.Localization.BasicWord.Back" ; } }
                        public static string Done { get { return "Enums.UserInterface.Localization.BasicWord.Done" ; } }
                        public static string Close { get { return "Enums.UserInterface.Localization.BasicWord.Close" ; } }
                        public static string Begin { get { return "Enums.UserInterface.Localization.BasicWord.Begin" ; } }
                        public static string Next { get { return "Enums.UserInterface.Localization.BasicWord.Next" ; } }
                        public static string Connect { get { return "Enums.UserInterface.Localization.BasicWord.Connect" ; } }
                        public static string Both { get { return "Enums.UserInterface.Localization.BasicWord.Both" ; } }
                    }
                }

                /// <summary>
                /// Holds a single class of three keys. Their literals end with the member name
                /// after "PairingFailedAction.", which keeps them apart from the same words under
                /// BasicWord.
                /// </summary>
                public class PairingWorkflow
                {
                    public PairingWorkflow ()
                    {
                    }

                    public class PairingFailedAction
                    {
                        public PairingFailedAction ()
                        {
                        }
                        /// <summary>
                        /// This Retry returns
                        /// "Enums.UserInterface.PairingWorkflow.PairingFailedAction.Retry", not the
                        /// BasicWord key. The two properties share a name but never a key.
                        /// </summary>
                        public static string Retry { get { return "Enums.UserInterface.PairingWorkflow.PairingFailedAction.Retry" ; } }
                        public static string StartOver { get { return "Enums.UserInterface.PairingWorkflow.PairingFailedAction.StartOver" ; } }
                        public static string Cancel { get { return "Enums.UserInterface.PairingWorkflow.PairingFailedAction.Cancel" ; } }
                    }
                }

                public class Services
                {
                    public Services ()
                    {
                    }

                    /// <summary>
                    /// The class name already contains "TranslationKeys", and because the key
                    /// copies the class name, that word appears inside the key text, as in
                    /// "Enums.UserInterface.Services.NewFeaturesDialogTranslationKeys.Title".
                    /// Shortening the class name would mean changing both literals here to keep the
                    /// path rule.
                    /// </summary>
                    public class NewFeaturesDialogTranslationKeys
                    {
                        public NewFeaturesDialogTranslationKeys ()
                        {
                        }
                        public static string Title { get { return "Enums.UserInterface.Services.NewFeaturesDialogTranslationKeys.Title" ; } }
                        public static string Message { get { return "Enums.UserInterface.Services.NewFeaturesDialogTranslationKeys.Message" ; } }
                    }
                }
            }

            /// <summary>
            /// Second Enums branch. It has two path steps, Fitting and Streaming, and each leads to
            /// one class of leaf keys.
            /// </summary>
            public class Model
            {
                public Model ()
                {
                }

                public class Fitting
                {
                    public Fitting ()
                    {
                    }

                    /// <summary>
                    /// The largest group in the file, with 47 keys. Several names look alike: Mute
                    /// and MuteProgram, Car and InCar, or Unknown, Undefined and NoProgram. Each
                    /// returns its own literal, so no two members of this class yield the same key.
                    /// </summary>
                    public class ProgramType
                    {
                        public ProgramType ()
                        {
                        }
                        /// <summary>
                        /// Unknown also appears in StreamType and ProductId. The three keys differ
                        /// only in their middle segments (Model.Fitting.ProgramType,
                        /// Model.Streaming.StreamType and ProductCatalog.Common.ProductId), so a
                        /// caller must use the class that matches the value being named.
                        /// </summary>
                        public static string Unknown { get { return "Enums.Model.Fitting.ProgramType.Unknown" ; } }
                        public static string Undefined { get { return "Enums.Model.Fitting.ProgramType.Undefined" ; } }
                        public static string Auto { get { return "Enums.Model.Fitting.ProgramType.Auto" ; } }
                        public static string MuteProgram { get { return "Enums.Model.Fitting.ProgramType.MuteProgram" ; } }
                        public static string Car { get { return "Enums.Model.Fitting.ProgramType.Car" ; } }
                        public static string SpeechInQuiet { get { return "Enums.Model.Fitting.ProgramType.SpeechInQuiet" ; } }
                        public static string SpeechTvIComFmMic { get { return "Enums.Model.Fitting.ProgramType.SpeechTvIComFmMic" ; } }
                        public static string SpeechTvIComMic { get { return "Enums.Model.Fitting.ProgramType.SpeechTvIComMic" ; } }
                        public static string SpeechInNoise { get { return "Enums.Model.Fitting.ProgramType.SpeechInNoise" ; } }
                        public static string Music { get { return "Enums.Model.Fitting.ProgramType.Music" ; } }
                        public static string Phone { get { return "Enums.Model.Fitting.ProgramType.Phone" ; } }
                        public static string PhoneTCoilMic { get { return "Enums.Model.Fitting.ProgramType.PhoneTCoilMic" ; } }
                        public static string SchoolFmMic { get { return "Enums.Model.Fitting.ProgramType.SchoolFmMic" ; } }
                        public static string CalmSituationFm { get { return "Enums.Model.Fitting.ProgramType.CalmSituationFm" ; } }
                        public static string ComfortInNoise { get { return "Enums.Model.Fitting.ProgramType.ComfortInNoise" ; } }
                        public static string ReverberantRoomQuiet { get { return "Enums.Model.Fitting.ProgramType.ReverberantRoomQuiet" ; } }
                        public static string PublicBuildingsTCoilMic { get { return "Enums.Model.Fitting.ProgramType.PublicBuildingsTCoilMic" ; } }
                        public static string ComfortInVeryLoudNoise { get { return "Enums.Model.Fitting.ProgramType.ComfortInVeryLoudNoise" ; } }
                        public static string PhoneICom { get { return "Enums.Model.Fitting.ProgramType.PhoneICom" ; } }
                        public static string SpeechInNoiseWithOmniNoiseFloor { get { return "Enums.Model.Fitting.ProgramType.SpeechInNoiseWithOmniNoiseFloor" ; } }
                        public static string Quiet { get { return "Enums.Model.Fitting.ProgramType.Quiet" ; } }
                        public static string ReverberantSpeech { get { return "Enums.Model.Fitting.ProgramType.ReverberantSpeech" ; } }
                        public static string InCar { get { return "Enums.Model.Fitting.ProgramType.InCar" ; } }
                        public static string NoProgram { get { return "Enums.Model.Fitting.ProgramType.NoProgram" ; } }
                        /// <summary>
                        /// Digits and mixed casing in member names pass into the key unchanged. For
                        /// example, Conv1On1 returns "Enums.Model.Fitting.ProgramType.Conv1On1",
                        /// and keys are not normalized to one case style.
                        /// </summary>
                        public static string Conv1On1 { get { return "Enums.Model.Fitting.ProgramType.Conv1On1" ; } }
                        public static string ConvInSmallGroup { get { return "Enums.Model.Fitting.ProgramType.ConvInSmallGroup" ; } }
                        public static string ConvInLargeGroup { get { return "Enums.Model.Fitting.ProgramType.ConvInLargeGroup" ; } }
                        public static string ConvInNoise { get { return "Enums.Model.Fitting.ProgramType.ConvInNoise" ; } }
                        public static string NoiseNoSpeech { get { return "Enums.Model.Fitting.ProgramType.NoiseNoSpeech" ; } }
                        public static string Mute { get { return "Enums.Model.Fitting.ProgramType.Mute" ; } }
                        public static string SpeechInVeryLoudNoise { get { return "Enums.Model.Fitting.ProgramType.SpeechInVeryLoudNoise" ; } }
                        public static string MusicIComMic { get { return "Enums.Model.Fitting.ProgramType.MusicIComMic" ; } }
                        public static string MusicFmMic { get { return "Enums.Model.Fitting.ProgramType.MusicFmMic" ; } }
                        public static string PhoneClickNTalkMic { get { return "Enums.Model.Fitting.ProgramType.PhoneClickNTalkMic" ; } }
                        public static string PhoneFmMic { get { return "Enums.Model.Fitting.ProgramType.PhoneFmMic" ; } }
                        public static string TvFmMic { get { return "Enums.Model.Fitting.ProgramType.TvFmMic" ; } }
                        public static string ManualDirection { get { return "Enums.Model.Fitting.ProgramType.ManualDirection" ; } }
                        public static string Custom { get { return "Enums.Model.Fitting.ProgramType.Custom" ; } }
                        public static string TvTCoilMic { get { return "Enums.Model.Fitting.ProgramType.TvTCoilMic" ; } }
                        public static string Measurement { get { return "Enums.Model.Fitting.ProgramType.Measurement" ; } }
                        public static string AutoStereoZoom { get { return "Enums.Model.Fitting.ProgramType.AutoStereoZoom" ; } }
                        public static string BinauralWindNoiseCanceller { get { return "Enums.Model.Fitting.ProgramType.BinauralWindNoiseCanceller" ; } }
                        public static string ScenarioTest { get { return "Enums.Model.Fitting.ProgramType.ScenarioTest" ; } }
                        /// <summary>
                        /// The four Cros members form a family by name only. Each has its own
                        /// literal, and nothing groups them apart from the other members of this
                        /// class.
                        /// </summary>
                        public static string CrosMute { get { return "Enums.Model.Fitting.ProgramType.CrosMute" ; } }
                        public static string CrosOmni { get { return "Enums.Model.Fitting.ProgramType.CrosOmni" ; } }
                        public static string CrosBf { get { return "Enums.Model.Fitting.ProgramType.CrosBf" ; } }
                        public static string CrosBinBf { get { return "Enums.Model.Fitting.ProgramType.CrosBinBf" ; } }
                    }
                }

                /// <summary>
                /// A path step that holds one class. Its name supplies the "Streaming" segment in
                /// keys such as "Enums.Model.Streaming.StreamType.A2dp".
                /// </summary>
                public class Streaming
                {
                    public Streaming ()
                    {
                    }

                    /// <summary>
                    /// Seven keys, from Unknown to RemoteMic. As elsewhere, the property name is
                    /// the last key segment, so adding a member means writing a literal that ends
                    /// in that same name.
                    /// </summary>
                    public class StreamType
                    {
                        public StreamType ()
                        {
                        }
                        public static string Unknown { get { return "Enums.Model.Streaming.StreamType.Unknown" ; } }
                        public static string A2dp { get { return "Enums.Model.Streaming.StreamType.A2dp" ; } }
                        public static string HandsFreeProfile { get { return "Enums.Model.Streaming.StreamType.HandsFreeProfile" ; } }
                        public static string Jack { get { return "Enums.Model.Streaming.StreamType.Jack" ; } }
                        public static string Euro { get { return "Enums.Model.Streaming.StreamType.Euro" ; } }
                        public static string TvLink { get { return "Enums.Model.Streaming.StreamType.TvLink" ; } }
                        public static string RemoteMic { get { return "Enums.Model.Streaming.StreamType.RemoteMic" ; } }
                    }
                }
            }

            public class ProductCatalog
            {
                public ProductCatalog ()
                {
                }

                /// <summary>
                /// The "Common" segment sits between ProductCatalog and ProductId in every key of
                /// this branch, for example "Enums.ProductCatalog.Common.ProductId.None".
                /// </summary>
                public class Common
                {
                    public Common ()
                    {
                    }

                    /// <summary>
                    /// Nine keys. None and Unknown are separate members with separate literals, so
                    /// the two states keep different translations.
                    /// </summary>
                    public class ProductId
                    {
                        public ProductId ()
                        {
                        }
                        public static string None { get { return "Enums.ProductCatalog.Common.ProductId.None" ; } }
                        public static string Unknown { get { return "Enums.ProductCatalog.Common.ProductId.Unknown" ; } }
                        public static string ComPilot2 { get { return "Enums.ProductCatalog.Common.ProductId.ComPilot2" ; } }
                        public static string ComPilotAir2 { get { return "Enums.ProductCatalog.Common.ProductId.ComPilotAir2" ; } }
                        public static string UDirect3 { get { return "Enums.ProductCatalog.Common.ProductId.UDirect3" ; } }
                        public static string Jaltevia { get { return "Enums.ProductCatalog.Common.ProductId.Jaltevia" ; } }
                        public static string ComPilot { get { return "Enums.ProductCatalog.Common.ProductId.ComPilot" ; } }
                        public static string UDirect2 { get { return "Enums.ProductCatalog.Common.ProductId.UDirect2" ; } }
                        public static string UDirect { get { return "Enums.ProductCatalog.Common.ProductId.UDirect" ; } }
                    }
                }
            }
        }

        /// <summary>
        /// This is the first branch outside Enums, and its keys start with the class name itself,
        /// as in "RemoteControl.Title". LeftSideInitial, RightSideInitial and BothSidesInitial
        /// return keys that are distinct from the BasicWord Left, Right and Both.
        /// </summary>
        public class RemoteControl
        {
            public RemoteControl ()
            {
            }
            /// <summary>
            /// Many classes here have a Title property, and each returns a different key because
            /// its own class name is the prefix. If two of these classes are imported with "using
            /// static", a bare Title becomes an ambiguous reference and will not compile, so code
            /// must qualify it with the class name.
            /// </summary>
            public static string Title { get { return "RemoteControl.Title" ; } }
            public static string LeftSideInitial { get { return "RemoteControl.LeftSideInitial" ; } }
            public static string RightSideInitial { get { return "RemoteControl.RightSideInitial" ; } }
            public static string BothSidesInitial { get { return "RemoteControl.BothSidesInitial" ; } }
        }

        /// <summary>
        /// Settings.DemoMode returns "Settings.DemoMode", while Introduction.DemoMode returns
        /// "Introduction.DemoMode". The shared member name does not mean a shared key.
        /// </summary>
        public class Settings
        {
            public Settings ()
            {
            }
            public static string Title { get { return "Settings.Title" ; } }
            public static string PairStreamer { get { return "Settings.PairStreamer" ; } }
            public static string DemoMode { get { return "Settings.DemoMode" ; } }
            public static string SideSelection { get { return "Settings.SideSelection" ; } }
            public static string VersionString { get { return "Settings.VersionString" ; } }

            /// <summary>
            /// The nested class adds a segment, so the two states become "Settings.Switch.On" and
            /// "Settings.Switch.Off", not keys directly under Settings.
            /// </summary>
            public class Switch
            {
                public Switch ()
                {
                }
                public static string On { get { return "Settings.Switch.On" ; } }
                public static string Off { get { return "Settings.Switch.Off" ; } }
            }
        }

        public class ProgramSelection
        {
            public ProgramSelection ()
            {
            }
            public static string Title { get { return "ProgramSelection.Title" ; } }

            /// <summary>
            /// This class holds a single key three segments deep:
            /// "ProgramSelection.MultipleInstances.FormatString". Only the key is returned, and
            /// nothing in this class formats text.
            /// </summary>
            public class MultipleInstances
            {
                public MultipleInstances ()
                {
                }
                public static string FormatString { get { return "ProgramSelection.MultipleInstances.FormatString" ; } }
            }
        }

        /// <summary>
        /// This is a separate top-level class, not a nested one under ProgramSelection. Its key is
        /// therefore "StreamingProgramSelection.Title", and a search for keys under
        /// ProgramSelection will not find it.
        /// </summary>
        public class StreamingProgramSelection
        {
            public StreamingProgramSelection ()
            {
            }
            public static string Title { get { return "StreamingProgramSelection.Title" ; } }
        }

        public class DemoBar
        {
            public DemoBar ()
            {
            }
            public static string Message { get { return "DemoBar.Message" ; } }
        }

        /// <summary>
        /// Title and Message pair under the dialog name, giving "ConnectionLostDialog.Title" and
        /// "ConnectionLostDialog.Message".
        /// </summary>
        public class ConnectionLostDialog
        {
            public ConnectionLostDialog ()
            {
            }
            public static string Title { get { return "ConnectionLostDialog.Title" ; } }
            public static string Message { get { return "ConnectionLostDialog.Message" ; } }
        }

        /// <summary>
        /// NotFittedMessage, InvalidFittingMessage and ApplicationUpgradeRequired have close
        /// counterparts under PairingConnection.Failed, but the names differ (NotFittedMessage
        /// here, NotFitted there). The keys differ as well, so a search by one member name will not
        /// find the other.
        /// </summary>
        public class ConnectionFailedDialog
        {
            public ConnectionFailedDialog ()
            {
            }
            public static string Title { get { return "ConnectionFailedDialog.Title" ; } }
            public static string NotFittedMessage { get { return "ConnectionFailedDialog.NotFittedMessage" ; } }
            public static string InvalidFittingMessage { get { return "ConnectionFailedDialog.InvalidFittingMessage" ; } }
            public static string ApplicationUpgradeRequired { get { return "ConnectionFailedDialog.ApplicationUpgradeRequired" ; } }
        }

        /// <summary>
        /// Same Title and Message shape as ConnectionLostDialog, with the keys prefixed by
        /// "StreamerDisabledDialog.".
        /// </summary>
        public class StreamerDisabledDialog
        {
            public StreamerDisabledDialog ()
            {
            }
            public static string Title { get { return "StreamerDisabledDialog.Title" ; } }
            public static string Message { get { return "StreamerDisabledDialog.Message" ; } }
        }

        public class PairingIntroduction
        {
            public PairingIntroduction ()
            {
            }
            public static string Title { get { return "PairingIntroduction.Title" ; } }
            public static string Header { get { return "PairingIntroduction.Header" ; } }
        }

        /// <summary>
        /// Body has separate iOS and Android keys, while Button has only Android. A caller looking
        /// for an iOS button key has no property to use here.
        /// </summary>
        public class EnableBluetooth
        {
            public EnableBluetooth ()
            {
            }
            public static string Title { get { return "EnableBluetooth.Title" ; } }
            public static string Header { get { return "EnableBluetooth.Header" ; } }

            public class Body
            {
                public Body ()
                {
                }
                /// <summary>
                /// The literal keeps the member's casing exactly: "EnableBluetooth.Body.iOS", with
                /// a lowercase i.
                /// </summary>
                public static string iOS { get { return "EnableBluetooth.Body.iOS" ; } }
                public static string Android { get { return "EnableBluetooth.Body.Android" ; } }
            }

            public class Button
            {
                public Button ()
                {
                }
                public static string Android { get { return "EnableBluetooth.Button.Android" ; } }
            }
        }

        /// <summary>
        /// Title and Header under the class name. The same pairing recurs in PairingIntroduction
        /// and PairingCompleted, each with its own prefix.
        /// </summary>
        public class AccessorySelection
        {
            public AccessorySelection ()
            {
            }
            public static string Title { get { return "AccessorySelection.Title" ; } }
            public static string Header { get { return "AccessorySelection.Header" ; } }
        }

        public class PairingInstructions
        {
            public PairingInstructions ()
            {
            }
            public static string Title { get { return "PairingInstructions.Title" ; } }
        }

        /// <summary>
        /// This top-level class shares its name with a string property inside Help. The class
        /// groups step keys under its own name, such as "UDirect3Instructions.StepOne.Header",
        /// while the Help property returns one key that starts with "Help.".
        /// </summary>
        public class UDirect3Instructions
        {
            public UDirect3Instructions ()
            {
            }

            /// <summary>
            /// StepOne and StepTwo also exist under UStreamInstructions. The keys differ only in
            /// their first segment, so the outer class decides which text is looked up.
            /// </summary>
            public class StepOne
            {
                public StepOne ()
                {
                }
                public static string Header { get { return "UDirect3Instructions.StepOne.Header" ; } }
                public static string Body { get { return "UDirect3Instructions.StepOne.Body" ; } }
            }

            public class StepTwo
            {
                public StepTwo ()
                {
                }
                public static string Header { get { return "UDirect3Instructions.StepTwo.Header" ; } }
                public static string Body { get { return "UDirect3Instructions.StepTwo.Body" ; } }
            }
        }

        /// <summary>
        /// Same shape as the class above. Adding a third step means adding a nested class here with
        /// Header and Body literals that follow the same path rule.
        /// </summary>
        public class UStreamInstructions
        {
            public UStreamInstructions ()
            {
            }

            public class StepOne
            {
                public StepOne ()
                {
                }
                public static string Header { get { return "UStreamInstructions.StepOne.Header" ; } }
                public static string Body { get { return "UStreamInstructions.StepOne.Body" ; } }
            }

            public class StepTwo
            {
                public StepTwo ()
                {
                }
                public static string Header { get { return "UStreamInstructions.StepTwo.Header" ; } }
                public static string Body { get { return "UStreamInstructions.StepTwo.Body" ; } }
            }
        }

        /// <summary>
        /// Looking, Connecting and Connected return three separate keys directly under
        /// "PairingConnection.", while failure keys sit one level deeper under Failed.
        /// </summary>
        public class PairingConnection
        {
            public PairingConnection ()
            {
            }
            public static string Title { get { return "PairingConnection.Title" ; } }
            public static string Looking { get { return "PairingConnection.Looking" ; } }
            public static string Connecting { get { return "PairingConnection.Connecting" ; } }
            public static string Connected { get { return "PairingConnection.Connected" ; } }

            public class Failed
            {
                public Failed ()
                {
                }
                public static string Title { get { return "PairingConnection.Failed.Title" ; } }
                public static string NotFitted { get { return "PairingConnection.Failed.NotFitted" ; } }
                public static string InvalidFitting { get { return "PairingConnection.Failed.InvalidFitting" ; } }
                public static string ApplicationUpgradeRequired { get { return "PairingConnection.Failed.ApplicationUpgradeRequired" ; } }
                /// <summary>
                /// LegacyDevice has no counterpart in ConnectionFailedDialog. It exists only as
                /// "PairingConnection.Failed.LegacyDevice".
                /// </summary>
                public static string LegacyDevice { get { return "PairingConnection.Failed.LegacyDevice" ; } }
            }
        }

        /// <summary>
        /// Body here has an iOS key only. Unlike EnableBluetooth.Body, there is no Android member.
        /// </summary>
        public class PairingCompleted
        {
            public PairingCompleted ()
            {
            }
            public static string Title { get { return "PairingCompleted.Title" ; } }
            public static string Header { get { return "PairingCompleted.Header" ; } }

            public class Body
            {
                public Body ()
                {
                }
                public static string iOS { get { return "PairingCompleted.Body.iOS" ; } }
            }
        }

        /// <summary>
        /// The About, Troubleshooting and Videos properties share their names with top-level
        /// classes. Inside Help, member lookup finds the property first, so code placed in this
        /// class must write LocalizationKeys.Troubleshooting to reach the class, while a bare
        /// Troubleshooting means the string "Help.Troubleshooting".
        /// </summary>
        public class Help
        {
            public Help ()
            {
            }
            public static string Title { get { return "Help.Title" ; } }
            public static string About { get { return "Help.About" ; } }
            public static string AppInstructions { get { return "Help.AppInstructions" ; } }
            public static string UDirect3Instructions { get { return "Help.UDirect3Instructions" ; } }
            public static string JalteviaInstructions { get { return "Help.JalteviaInstructions" ; } }
            public static string Videos { get { return "Help.Videos" ; } }
            public static string Troubleshooting { get { return "Help.Troubleshooting" ; } }
            public static string ConnectionTest { get { return "Help.ConnectionTest" ; } }

            /// <summary>
            /// Holds four classes of numbered titles: App has eight, UDirect3 has fourteen,
            /// Jaltevia has eight and Appios has nine. Each key reads
            /// "Help.Instructions.&lt;class&gt;.TitleNN".
            /// </summary>
            public class Instructions
            {
                public Instructions ()
                {
                }

                public class App
                {
                    public App ()
                    {
                    }
                    /// <summary>
                    /// There is no indexed access. Reaching the fifth title means naming Title05,
                    /// so code that walks these titles in order has to list the properties itself
                    /// and must be extended by hand when a title is added.
                    /// </summary>
                    public static string Title01 { get { return "Help.Instructions.App.Title01" ; } }
                    public static string Title02 { get { return "Help.Instructions.App.Title02" ; } }
                    public static string Title03 { get { return "Help.Instructions.App.Title03" ; } }
                    public static string Title04 { get { return "Help.Instructions.App.Title04" ; } }
                    public static string Title05 { get { return "Help.Instructions.App.Title05" ; } }
                    public static string Title06 { get { return "Help.Instructions.App.Title06" ; } }
                    public static string Title07 { get { return "Help.Instructions.App.Title07" ; } }
                    public static string Title08 { get { return "Help.Instructions.App.Title08" ; } }
                }

                public class UDirect3
                {
                    public UDirect3 ()
                    {
                    }
                    public static string Title01 { get { return "Help.Instructions.UDirect3.Title01" ; } }
                    public static string Title02 { get { return "Help.Instructions.UDirect3.Title02" ; } }
                    public static string Title03 { get { return "Help.Instructions.UDirect3.Title03" ; } }
                    public static string Title04 { get { return "Help.Instructions.UDirect3.Title04" ; } }
                    public static string Title05 { get { return "Help.Instructions.UDirect3.Title05" ; } }
                    public static string Title06 { get { return "Help.Instructions.UDirect3.Title06" ; } }
                    public static string Title07 { get { return "Help.Instructions.UDirect3.Title07" ; } }
                    public static string Title08 { get { return "Help.Instructions.UDirect3.Title08" ; } }
                    public static string Title09 { get { return "Help.Instructions.UDirect3.Title09" ; } }
                    /// <summary>
                    /// Numbers are written with two digits, so Title10 follows Title09 without
                    /// changing the earlier names. A Title15 would continue the same form.
                    /// </summary>
                    public static string Title10 { get { return "Help.Instructions.UDirect3.Title10" ; } }
                    public static string Title11 { get { return "Help.Instructions.UDirect3.Title11" ; } }
                    public static string Title12 { get { return "Help.Instructions.UDirect3.Title12" ; } }
                    public static string Title13 { get { return "Help.Instructions.UDirect3.Title13" ; } }
                    public static string Title14 { get { return "Help.Instructions.UDirect3.Title14" ; } }
                }

                public class Jaltevia
                {
                    public Jaltevia ()
                    {
                    }
                    public static string Title01 { get { return "Help.Instructions.Jaltevia.Title01" ; } }
                    public static string Title02 { get { return "Help.Instructions.Jaltevia.Title02" ; } }
                    public static string Title03 { get { return "Help.Instructions.Jaltevia.Title03" ; } }
                    public static string Title04 { get { return "Help.Instructions.Jaltevia.Title04" ; } }
                    public static string Title05 { get { return "Help.Instructions.Jaltevia.Title05" ; } }
                    public static string Title06 { get { return "Help.Instructions.Jaltevia.Title06" ; } }
                    public static string Title07 { get { return "Help.Instructions.Jaltevia.Title07" ; } }
                    public static string Title08 { get { return "Help.Instructions.Jaltevia.Title08" ; } }
                }

                /// <summary>
                /// The class name Appios is used as written in the key, giving
                /// "Help.Instructions.Appios.Title01". Its titles are separate from App's, and it
                /// has one more of them.
                /// </summary>
                public class Appios
                {
                    public Appios ()
                    {
                    }
                    public static string Title01 { get { return "Help.Instructions.Appios.Title01" ; } }
                    public static string Title02 { get { return "Help.Instructions.Appios.Title02" ; } }
                    public static string Title03 { get { return "Help.Instructions.Appios.Title03" ; } }
                    public static string Title04 { get { return "Help.Instructions.Appios.Title04" ; } }
                    public static string Title05 { get { return "Help.Instructions.Appios.Title05" ; } }
                    public static string Title06 { get { return "Help.Instructions.Appios.Title06" ; } }
                    public static string Title07 { get { return "Help.Instructions.Appios.Title07" ; } }
                    public static string Title08 { get { return "Help.Instructions.Appios.Title08" ; } }
                    public static string Title09 { get { return "Help.Instructions.Appios.Title09" ; } }
                }
            }
        }

        /// <summary>
        /// Seven nested classes, each with exactly a Title and a Description. Each key is
        /// "About.&lt;class&gt;.Title" or "About.&lt;class&gt;.Description".
        /// </summary>
        public class About
        {
            public About ()
            {
            }

            /// <summary>
            /// The class name starts with a lowercase letter, and the key keeps it:
            /// "About.remoteHD.Title".
            /// </summary>
            public class remoteHD
            {
                public remoteHD ()
                {
                }
                public static string Title { get { return "About.remoteHD.Title" ; } }
                public static string Description { get { return "About.remoteHD.Description" ; } }
            }

            public class Compatibility
            {
                public Compatibility ()
                {
                }
                public static string Title { get { return "About.Compatibility.Title" ; } }
                public static string Description { get { return "About.Compatibility.Description" ; } }
            }

            public class Functionality
            {
                public Functionality ()
                {
                }
                public static string Title { get { return "About.Functionality.Title" ; } }
                public static string Description { get { return "About.Functionality.Description" ; } }
            }

            public class TermsOfUse
            {
                public TermsOfUse ()
                {
                }
                public static string Title { get { return "About.TermsOfUse.Title" ; } }
                public static string Description { get { return "About.TermsOfUse.Description" ; } }
            }

            public class Dorvenia
            {
                public Dorvenia ()
                {
                }
                public static string Title { get { return "About.Dorvenia.Title" ; } }
                public static string Description { get { return "About.Dorvenia.Description" ; } }
            }

            public class Manufacturer
            {
                public Manufacturer ()
                {
                }
                public static string Title { get { return "About.Manufacturer.Title" ; } }
                public static string Description { get { return "About.Manufacturer.Description" ; } }
            }

            public class Disclaimer
            {
                public Disclaimer ()
                {
                }
                public static string Title { get { return "About.Disclaimer.Title" ; } }
                public static string Description { get { return "About.Disclaimer.Description" ; } }
            }
        }

        /// <summary>
        /// Title, SystemCheck and StreamingCheck sit directly under "Troubleshooting.". Problem and
        /// Solution each hold only a Title, and Problem01 through Problem16 each hold a Description
        /// and a Solution.
        /// </summary>
        public class Troubleshooting
        {
            public Troubleshooting ()
            {
            }
            public static string Title { get { return "Troubleshooting.Title" ; } }
            public static string SystemCheck { get { return "Troubleshooting.SystemCheck" ; } }
            public static string StreamingCheck { get { return "Troubleshooting.StreamingCheck" ; } }

            /// <summary>
            /// This class is distinct from Problem01 and the other numbered classes. Its only key
            /// is "Troubleshooting.Problem.Title".
            /// </summary>
            public class Problem
            {
                public Problem ()
                {
                }
                public static string Title { get { return "Troubleshooting.Problem.Title" ; } }
            }

            public class Solution
            {
                public Solution ()
                {
                }
                public static string Title { get { return "Troubleshooting.Solution.Title" ; } }
            }

            /// <summary>
            /// The sixteen numbered classes are independent types with no shared base or list.
            /// Adding Problem17 means a new class whose two literals follow
            /// "Troubleshooting.Problem17.".
            /// </summary>
            public class Problem01
            {
                public Problem01 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem01.Description" ; } }
                /// <summary>
                /// Inside a numbered class, a bare Solution refers to this property, not to the
                /// Troubleshooting.Solution class. The property returns
                /// "Troubleshooting.Problem01.Solution".
                /// </summary>
                public static string Solution { get { return "Troubleshooting.Problem01.Solution" ; } }
            }

            public class Problem02
            {
                public Problem02 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem02.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem02.Solution" ; } }
            }

            public class Problem03
            {
                public Problem03 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem03.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem03.Solution" ; } }
            }

            public class Problem04
            {
                public Problem04 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem04.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem04.Solution" ; } }
            }

            public class Problem05
            {
                public Problem05 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem05.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem05.Solution" ; } }
            }

            public class Problem06
            {
                public Problem06 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem06.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem06.Solution" ; } }
            }

            public class Problem07
            {
                public Problem07 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem07.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem07.Solution" ; } }
            }

            public class Problem08
            {
                public Problem08 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem08.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem08.Solution" ; } }
            }

            public class Problem09
            {
                public Problem09 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem09.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem09.Solution" ; } }
            }

            /// <summary>
            /// From here on the number takes both digits, as in
            /// "Troubleshooting.Problem10.Description", matching the two-digit form used from
            /// Problem01.
            /// </summary>
            public class Problem10
            {
                public Problem10 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem10.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem10.Solution" ; } }
            }

            public class Problem11
            {
                public Problem11 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem11.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem11.Solution" ; } }
            }

            public class Problem12
            {
                public Problem12 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem12.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem12.Solution" ; } }
            }

            public class Problem13
            {
                public Problem13 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem13.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem13.Solution" ; } }
            }

            public class Problem14
            {
                public Problem14 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem14.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem14.Solution" ; } }
            }

            public class Problem15
            {
                public Problem15 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem15.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem15.Solution" ; } }
            }

            public class Problem16
            {
                public Problem16 ()
                {
                }
                public static string Description { get { return "Troubleshooting.Problem16.Description" ; } }
                public static string Solution { get { return "Troubleshooting.Problem16.Solution" ; } }
            }
        }

        /// <summary>
        /// Left and right keys come in pairs: LeftHiLabel and RightHiLabel, CheckLeft and
        /// CheckRight, LeftUserQuery and RightUserQuery. MobileLabel and BatteryLevel have no pair.
        /// </summary>
        public class AccessoryConnectivity
        {
            public AccessoryConnectivity ()
            {
            }
            public static string Title { get { return "AccessoryConnectivity.Title" ; } }
            public static string MobileLabel { get { return "AccessoryConnectivity.MobileLabel" ; } }
            public static string LeftHiLabel { get { return "AccessoryConnectivity.LeftHiLabel" ; } }
            public static string RightHiLabel { get { return "AccessoryConnectivity.RightHiLabel" ; } }
            public static string CheckLeft { get { return "AccessoryConnectivity.CheckLeft" ; } }
            public static string CheckRight { get { return "AccessoryConnectivity.CheckRight" ; } }
            public static string LeftUserQuery { get { return "AccessoryConnectivity.LeftUserQuery" ; } }
            public static string RightUserQuery { get { return "AccessoryConnectivity.RightUserQuery" ; } }
            public static string BatteryLevel { get { return "AccessoryConnectivity.BatteryLevel" ; } }
        }

        /// <summary>
        /// Header, Message, StartPairing and DemoMode are four keys prefixed "Introduction.".
        /// DemoMode here is distinct from the Settings key of the same member name.
        /// </summary>
        public class Introduction
        {
            public Introduction ()
            {
            }
            public static string Header { get { return "Introduction.Header" ; } }
            public static string Message { get { return "Introduction.Message" ; } }
            public static string StartPairing { get { return "Introduction.StartPairing" ; } }
            public static string DemoMode { get { return "Introduction.DemoMode" ; } }
        }

        /// <summary>
        /// A single nested class, so every key in this branch has three segments, for example
        /// "Privacy.PrivacyPolicy.Confirmation".
        /// </summary>
        public class Privacy
        {
            public Privacy ()
            {
            }

            public class PrivacyPolicy
            {
                public PrivacyPolicy ()
                {
                }
                public static string Title { get { return "Privacy.PrivacyPolicy.Title" ; } }
                public static string Description { get { return "Privacy.PrivacyPolicy.Description" ; } }
                public static string Confirmation { get { return "Privacy.PrivacyPolicy.Confirmation" ; } }
            }
        }

        /// <summary>
        /// These keys start with "Videos.", while the Help property of the same name returns
        /// "Help.Videos". The two never collide.
        /// </summary>
        public class Videos
        {
            public Videos ()
            {
            }
            public static string Title { get { return "Videos.Title" ; } }
            public static string NoInternetConnection { get { return "Videos.NoInternetConnection" ; } }
            public static string NoVideosAvailableForHi { get { return "Videos.NoVideosAvailableForHi" ; } }
            /// <summary>
            /// The last key in the file follows the same rule as the rest: "Videos.NoService", the
            /// class name plus the member name.
            /// </summary>
            public static string NoService { get { return "Videos.NoService" ; } }
        }
    }
}
