// Stand-in for the Bluetooth streamer accessory (ComPilot II class) and the hearing aids behind it:
// it keeps the device state (fitting, programs, volume, mute, zoom, CROS balance, configuration,
// audio sources, battery) and serves it over the WapLinkPlus slave protocols on each connection.
using System;
using System.Collections.Generic;
using Stream = System.IO.Stream;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
using Norlebex.Wap.Papi.Protocols;
using EndUserProgramId = Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId;
using ConfigElement = Norlebex.Wap.Papi.Protocols.RelayStreamer_2.ConfigElement;

namespace Accessory
{
    public sealed class StandInStreamer
    {
        /// <summary>The Bluetooth name of the ComPilot II in the app's product catalog.</summary>
        public const string ComPilot2Name = "Elroto ComPilot II";

        internal sealed class HearingAid
        {
            public IHiFittingConfiguration Fitting;
            public EndUserProgramId Program;
            public int Volume;
            public bool Muted;
        }

        internal sealed class AudioSource
        {
            public RelayAisControl.Source Source;
            public string Name;
        }

        internal readonly object Sync = new object();
        internal readonly HearingAid[] HearingAids = new HearingAid[2];
        internal readonly List<AudioSource> AudioSources = new List<AudioSource>();
        internal readonly Dictionary<ConfigElement, int> Configuration = new Dictionary<ConfigElement, int>
        {
            { ConfigElement.BeepOrVoice, (int)RelayStreamer_2.BeepOrVoiceEnum.Voice },
            { ConfigElement.VoiceAlertMode, (int)RelayStreamer_2.VoiceAlertModeEnum.Standard },
            { ConfigElement.VoiceLang, (int)RelayStreamer_2.VoiceLangEnum.AmericanEnglish },
            { ConfigElement.CallerIdent, (int)RelayStreamer_2.CallerIdentEnum.Enabled },
            { ConfigElement.MainButtonLong, (int)RelayStreamer_2.MainButtonLongEnum.VoiceDial },
            { ConfigElement.MainButtonLongDuringPhoneCall, (int)RelayStreamer_2.MainButtonLongDuringPhoneCallEnum.TransferCall },
            { ConfigElement.FunctionButtonLong, (int)RelayStreamer_2.FunctionButtonLongEnum.LastNoDial },
            { ConfigElement.FunctionButtonLongDuringPhoneCall, (int)RelayStreamer_2.FunctionButtonLongDuringPhoneCallEnum.HoldCall },
        };
        internal Dictionary<ConfigElement, int> SavedConfiguration;
        internal string SavedSpeedDialNumber = string.Empty;
        internal byte BatteryLevel = 8;
        internal bool Streaming = true;
        internal bool Neckloop = true;
        private Session _session;

        public StandInStreamer(string address = "00:0A:45:5C:21:7E", bool crosSystem = false)
        {
            Address = address;
            Fitting = FittingBlob.Create(crosSystem);
            FittingBlobBytes = FittingBlob.Serialize(Fitting);
            FittingGuid = Guid.NewGuid();
            foreach (Side side in Enum.GetValues(typeof(Side)))
            {
                var fitting = Fitting.HiFittingConfigurations[side];
                if (fitting != null)
                {
                    HearingAids[(int)side] = new HearingAid { Fitting = fitting, Program = StartupProgram(fitting) };
                }
            }
            AudioSources.Add(new AudioSource { Name = "Phone", Source = new RelayAisControl.Source { id = 1, type = RelayAisControl.SourceType.Hfp, state = RelayAisControl.SourceState.Available, capability = RelayAisControl.Capabilities.IsVolumeAdjustable } });
            AudioSources.Add(new AudioSource { Name = "Music player", Source = new RelayAisControl.Source { id = 2, type = RelayAisControl.SourceType.A2dp, state = RelayAisControl.SourceState.Available, capability = RelayAisControl.Capabilities.IsVolumeAdjustable } });
            AudioSources.Add(new AudioSource { Name = "Audio jack", Source = new RelayAisControl.Source { id = 3, type = RelayAisControl.SourceType.Jack, state = RelayAisControl.SourceState.Available, capability = RelayAisControl.Capabilities.None } });
            SavedConfiguration = new Dictionary<ConfigElement, int>(Configuration);
        }

        public string Name => ComPilot2Name;
        public string Address { get; }
        public IRcAppBlob Fitting { get; }
        public byte[] FittingBlobBytes { get; }
        public Guid FittingGuid { get; }
        public Version ApiVersion { get; } = new Version(5, 1, 0);

        /// <summary>Opens a new link (the previous one is closed) and returns the phone's end of it.</summary>
        public Stream Connect()
        {
            DropConnection();
            var ends = DuplexStream.CreatePair();
            lock (Sync)
            {
                _session = new Session(this, ends[1]);
            }
            return ends[0];
        }

        /// <summary>Breaks the current link, as when the streamer goes out of range: both ends read end of stream.</summary>
        public void DropConnection()
        {
            Session session;
            lock (Sync)
            {
                session = _session;
                _session = null;
            }
            session?.Dispose();
        }

        public bool IsConnected
        {
            get { lock (Sync) { return _session != null && _session.RemoteConnected; } }
        }

        public EndUserProgramId GetActiveProgram(Side side) { lock (Sync) { return Aid(side).Program; } }
        public int GetVolume(Side side) { lock (Sync) { return Aid(side).Volume; } }
        public bool IsMuted(Side side) { lock (Sync) { return Aid(side).Muted; } }
        public bool IsFitted(Side side) => HearingAids[(int)side] != null;
        public RelayHiRemoteControl_2.ZoomPosition Zoom { get; internal set; } = RelayHiRemoteControl_2.ZoomPosition.Auto;
        public byte CrosBalance { get; internal set; } = FittingBlob.CrosBalanceInitial;
        public IReadOnlyList<RelayHiRemoteControl_2.HiSide> Beeps => SentBeeps;
        internal readonly List<RelayHiRemoteControl_2.HiSide> SentBeeps = new List<RelayHiRemoteControl_2.HiSide>();

        public int GetConfiguration(ConfigElement element) { lock (Sync) { return Configuration[element]; } }
        public int GetSavedConfiguration(ConfigElement element) { lock (Sync) { return SavedConfiguration[element]; } }
        public string SpeedDialNumber { get; internal set; } = string.Empty;
        /// <summary>True after a ConfigSave until the next configuration change.</summary>
        public bool ConfigurationSaved { get; internal set; }
        public bool Configurable { get; set; } = true;
        public bool KeysLocked { get; internal set; }
        public bool PairingMode { get; internal set; }
        public bool RcFunctionEnabled { get; set; } = true;
        public bool NeckloopPlugged { get => Neckloop; set => Neckloop = value; }
        public byte? ActiveAudioSource { get; internal set; }
        public int StreamVolume { get; internal set; } = 8;

        /// <summary>Battery level 0..10; a change is indicated to the app.</summary>
        public byte Battery
        {
            get { lock (Sync) { return BatteryLevel; } }
            set
            {
                lock (Sync)
                {
                    BatteryLevel = value;
                    _session?.SendBatteryChanged();
                }
            }
        }

        public RelayStreamer_2.BatteryState BatteryState
        {
            get { lock (Sync) { return BatteryStateOf(BatteryLevel); } }
        }

        /// <summary>Streaming on the streamer switched on or off (e.g. by its own button); indicated to the app.</summary>
        public bool StreamingEnabled
        {
            get { lock (Sync) { return Streaming; } }
            set
            {
                lock (Sync)
                {
                    Streaming = value;
                    _session?.SendStreamingEnabled();
                }
            }
        }

        /// <summary>The streamer's volume key: both aids one step louder/quieter, indicated to the app.</summary>
        public void PressVolumeKey(bool up)
        {
            lock (Sync)
            {
                foreach (var aid in HearingAids.Where(a => a != null))
                {
                    aid.Volume = Math.Clamp(aid.Volume + (up ? 1 : -1), FittingBlob.VolumeMinStep, FittingBlob.VolumeMaxStep);
                }
                _session?.SendKeyAction(up ? RelayStreamer_2.KeyAction.VolumeUp : RelayStreamer_2.KeyAction.VolumeDown);
            }
        }

        /// <summary>The hearing aid's own program button: the side moves to its next program, indicated to the app.</summary>
        public void PressProgramButton(Side side)
        {
            lock (Sync)
            {
                var hiSide = side == Side.Left ? RelayHiRemoteControl_2.HiSide.Left : RelayHiRemoteControl_2.HiSide.Right;
                NextProgram(Aid(side));
                _session?.SendProgramChangeNext(hiSide);
            }
        }

        /// <summary>A call comes in on the phone source: it starts ringing, indicated to the app.</summary>
        public void IncomingCall()
        {
            lock (Sync)
            {
                var phone = AudioSources.First(s => s.Source.type == RelayAisControl.SourceType.Hfp);
                SetSourceState(phone, RelayAisControl.SourceState.Ringing, RelayAisControl.HfpState.RingingIn);
                _session?.SendAisStateChange(phone.Source);
            }
        }

        internal HearingAid Aid(Side side)
        {
            return HearingAids[(int)side] ?? throw new InvalidOperationException(side + " side is not fitted.");
        }

        internal static RelayStreamer_2.BatteryState BatteryStateOf(byte level)
        {
            return level <= 1 ? RelayStreamer_2.BatteryState.VeryLow
                : level <= 3 ? RelayStreamer_2.BatteryState.Low
                : level <= 7 ? RelayStreamer_2.BatteryState.Medium
                : RelayStreamer_2.BatteryState.Full;
        }

        internal static EndUserProgramId ToEndUserProgramId(ProgramId id)
        {
            return (EndUserProgramId)Enum.Parse(typeof(EndUserProgramId), id.ToString());
        }

        internal static IEnumerable<IProgram> FittedPrograms(HearingAid aid)
        {
            return aid.Fitting.Programs.OrderBy(p => p.TogglePosition);
        }

        internal static bool IsFittedProgram(HearingAid aid, EndUserProgramId program)
        {
            return FittedPrograms(aid).Any(p => ToEndUserProgramId(p.TogglePosition) == program);
        }

        internal static bool HasZoom(HearingAid aid)
        {
            return FittedPrograms(aid).Any(p => ToEndUserProgramId(p.TogglePosition) == aid.Program && p.HiFeatures.Any(f => f is IZoomControlFeature));
        }

        internal static void SetProgram(HearingAid aid, EndUserProgramId program)
        {
            aid.Program = program == EndUserProgramId.Home ? StartupProgram(aid.Fitting) : program;
            aid.Volume = 0;
            aid.Muted = false;
        }

        internal static void NextProgram(HearingAid aid)
        {
            var programs = FittedPrograms(aid).Select(p => ToEndUserProgramId(p.TogglePosition)).ToList();
            var index = programs.IndexOf(aid.Program);
            SetProgram(aid, programs[(index + 1) % programs.Count]);
        }

        internal void SetSourceState(AudioSource source, RelayAisControl.SourceState state, RelayAisControl.HfpState hfpState)
        {
            source.Source.state = state;
            source.Source.hfpState = hfpState;
            if (state == RelayAisControl.SourceState.Active)
            {
                ActiveAudioSource = source.Source.id;
            }
            else if (ActiveAudioSource == source.Source.id)
            {
                ActiveAudioSource = null;
            }
        }

        internal void Reboot(bool saveConfig)
        {
            if (saveConfig)
            {
                SaveConfiguration();
            }
            else
            {
                foreach (var entry in SavedConfiguration)
                {
                    Configuration[entry.Key] = entry.Value;
                }
                SpeedDialNumber = SavedSpeedDialNumber;
            }
            Task.Run(DropConnection);
        }

        internal void SaveConfiguration()
        {
            SavedConfiguration = new Dictionary<ConfigElement, int>(Configuration);
            SavedSpeedDialNumber = SpeedDialNumber;
            ConfigurationSaved = true;
        }

        internal byte[] UniqueId()
        {
            return Fixed(Encoding.ASCII.GetBytes(Address), 40);
        }

        internal static byte[] Fixed(byte[] bytes, int length)
        {
            var result = new byte[length];
            Array.Copy(bytes, result, Math.Min(bytes.Length, length));
            return result;
        }

        private static EndUserProgramId StartupProgram(IHiFittingConfiguration fitting)
        {
            return ToEndUserProgramId(fitting.Programs.First(p => p.IsStartupProgram).TogglePosition);
        }
    }
}
