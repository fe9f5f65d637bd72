/*
 * Maps program identifiers, stream types and zoom positions to icon image groups taken from a
 * single injected icon collection. Each GetIcon overload is a pure switch with no state of its
 * own, so the same input always yields the same collection member. Several inputs can share one
 * icon. Values not listed fall back to the collection's Default icon, except zoom positions, which
 * fall back to the auto zoom icon. GetDefaultIcon exposes that shared fallback directly.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.Streaming;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons
{
    public sealed class ProgramIconSelector : ViewModels.RemoteControl.ProgramSelection.ProgramIcons.IProgramIconSelector
    {
        /// <summary>
        /// The only source of icons; every method returns one of its members and never builds an
        /// image itself.
        /// </summary>
        private readonly IProgramIconCollection _programIconCollection;

        public ProgramIconSelector(IProgramIconCollection programIconCollection)
        {
            // Rejected here when null, so the switch arms below can read the collection without
            // null checks.
            _programIconCollection = Guard.ArgumentNotNull(programIconCollection, "programIconCollection");
        }

        /// <summary>
        /// Many identifiers collapse onto one icon; for example TCoilLeft, TCoilRight and
        /// TCoilLeftAndRight all return the TCoil group.
        /// </summary>
        public IImageStateGroup GetIcon(ProgramIconId iconId)
        {
            #region Switch-Section -

            switch (iconId)
            {
                case ProgramIconId.TCoilRight:
                case ProgramIconId.TCoilLeft:
                case ProgramIconId.TCoilLeftAndRight:
                    return _programIconCollection.TCoil;
                // The hands-free, mixed and every connectivity identifier share the Custom icon,
                // so a new connectivity identifier shows Default until it is added to this group.
                case ProgramIconId.HandsFree:
                case ProgramIconId.Mixed:
                case ProgramIconId.ConnectivityAccessory:
                case ProgramIconId.Connectivity420:
                case ProgramIconId.Connectivity424:
                case ProgramIconId.Connectivity426:
                case ProgramIconId.Connectivity428:
                case ProgramIconId.Connectivity450:
                case ProgramIconId.Connectivity470:
                case ProgramIconId.Connectivity480:
                case ProgramIconId.ConnectivityMix:
                case ProgramIconId.ConnectivityMix491:
                case ProgramIconId.ConnectivityMix494:
                case ProgramIconId.ConnectivityMix495:
                    return _programIconCollection.Custom;
                // Monaural, left, right and both-sided FM identifiers share a single FM icon.
                case ProgramIconId.FMMonaural:
                case ProgramIconId.FMRight:
                case ProgramIconId.FMLeft:
                case ProgramIconId.FMLeftAndRight:
                    return _programIconCollection.FM;
                case ProgramIconId.AudioJack:
                    return _programIconCollection.AudioJack;
                case ProgramIconId.Automatic:
                    return _programIconCollection.Automatic;
                case ProgramIconId.BluetoothStreaming:
                    return _programIconCollection.BluetoothStreaming;
                case ProgramIconId.CalmSituation:
                    return _programIconCollection.CalmSituation;
                // Enum and collection member names do not line up in this part of the switch:
                // SpeechInNoise returns Noise, Speech returns SpeechInNoise and WindDetection
                // returns SpeechInWind. Edit these cases by the table itself, not by matching
                // names.
                case ProgramIconId.SpeechInNoise:
                    return _programIconCollection.Noise;
                case ProgramIconId.PhoneDigital:
                    return _programIconCollection.PhoneDigital;
                case ProgramIconId.Music:
                    return _programIconCollection.Music;
                case ProgramIconId.Mute:
                    return _programIconCollection.Mute;
                case ProgramIconId.PhoneAccoustic:
                    return _programIconCollection.PhoneAcoustic;
                case ProgramIconId.ManualOne:
                    return _programIconCollection.Manual01;
                case ProgramIconId.ManualTwo:
                    return _programIconCollection.Manual02;
                case ProgramIconId.ManualThree:
                    return _programIconCollection.Manual03;
                case ProgramIconId.ManualFour:
                    return _programIconCollection.Manual04;
                case ProgramIconId.ManualFive:
                    return _programIconCollection.Manual05;
                case ProgramIconId.Reverberant:
                    return _programIconCollection.Reverberant;
                case ProgramIconId.SpeechInCar:
                    return _programIconCollection.SpeechInCar;
                case ProgramIconId.Speech:
                    return _programIconCollection.SpeechInNoise;
                case ProgramIconId.WindDetection:
                    return _programIconCollection.SpeechInWind;
                case ProgramIconId.Stereo:
                    return _programIconCollection.StereoZoom;
                case ProgramIconId.TV:
                    return _programIconCollection.TV;
                // The AussenEins identifiers map to the DirectionalListening groups, one group per
                // direction suffix.
                case ProgramIconId.AussenEins:
                    return _programIconCollection.DirectionalListening;
                case ProgramIconId.AussenEinsLeft:
                    return _programIconCollection.DirectionalListeningLeft;
                case ProgramIconId.AussenEinsRight:
                    return _programIconCollection.DirectionalListeningRight;
                case ProgramIconId.AussenEinsFront:
                    return _programIconCollection.DirectionalListeningFront;
                case ProgramIconId.AussenEinsBack:
                    return _programIconCollection.DirectionalListeningBack;
                // Any identifier not listed, including values added to the enum later, gets the
                // Default icon rather than an exception.
                default:
                    return _programIconCollection.Default;
            }

            #endregion
        }

        /// <summary>
        /// The stream-type overload reuses the program icons, so a stream and the matching program
        /// show the same image.
        /// </summary>
        public IImageStateGroup GetIcon(StreamType streamType)
        {
            #region Switch-Section -

            switch (streamType)
            {
                case StreamType.BluetoothDuplex:
                    return _programIconCollection.BluetoothStreaming;
                case StreamType.PhoneCompanion:
                    return _programIconCollection.PhoneDigital;
                case StreamType.AudioJack:
                    return _programIconCollection.AudioJack;
                case StreamType.FM:
                    return _programIconCollection.FM;
                case StreamType.TV:
                    return _programIconCollection.TV;
                // Both the classic and the LE Bluetooth duplex streams show the BluetoothStreaming
                // icon.
                case StreamType.BluetoothLEDuplex:
                    return _programIconCollection.BluetoothStreaming;
                default:
                    return _programIconCollection.Default;
            }

            #endregion
        }

        /// <summary>
        /// Only the five listed zoom positions have their own icons.
        /// </summary>
        public IImageStateGroup GetIcon(ZoomPosition zoomPosition)
        {
            #region Switch-Section -

            switch (zoomPosition)
            {
                case ZoomPosition.Auto:
                    return _programIconCollection.ZoomPositionAuto;
                case ZoomPosition.Back:
                    return _programIconCollection.ZoomPositionBack;
                case ZoomPosition.Front:
                    return _programIconCollection.ZoomPositionFront;
                case ZoomPosition.Left:
                    return _programIconCollection.ZoomPositionLeft;
                case ZoomPosition.Right:
                    return _programIconCollection.ZoomPositionRight;
                // Unknown zoom positions fall back to the auto zoom icon, not the Default icon
                // used by the other overloads.
                default:
                    return _programIconCollection.ZoomPositionAuto;
            }

            #endregion
        }

        /// <summary>
        /// Returns the same group that the first two overloads fall back to.
        /// </summary>
        public IImageStateGroup GetDefaultIcon()
        {
            return _programIconCollection.Default;
        }
    }
}
