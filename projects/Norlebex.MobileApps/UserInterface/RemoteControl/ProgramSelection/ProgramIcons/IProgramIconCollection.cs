using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons
{
#if __IOS__ || __ANDROID__
    using System.Runtime.Serialization;
    using Norlebex.MobileApps.Model.Common.Serialization;
#endif

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public interface IProgramIconCollection
    {
        IImageStateGroup Automatic { get; }

        IImageStateGroup Mute { get; }

        IImageStateGroup Manual01 { get; }

        IImageStateGroup Manual02 { get; }

        IImageStateGroup Manual03 { get; }

        IImageStateGroup Manual04 { get; }

        IImageStateGroup Manual05 { get; }

        IImageStateGroup DirectionalListening { get; }

        IImageStateGroup DirectionalListeningFront { get; }

        IImageStateGroup DirectionalListeningBack { get; }

        IImageStateGroup DirectionalListeningLeft { get; }

        IImageStateGroup DirectionalListeningRight { get; }

        IImageStateGroup Reverberant { get; }

        IImageStateGroup Music { get; }

        IImageStateGroup Noise { get; }

        IImageStateGroup SpeechInCar { get; }

        IImageStateGroup CalmSituation { get; }

        IImageStateGroup SpeechInNoise { get; }

        IImageStateGroup SpeechInWind { get; }

        IImageStateGroup StereoZoom { get; }

        IImageStateGroup FM { get; }

        IImageStateGroup TCoil { get; }

        IImageStateGroup PhoneAcoustic { get; }

        IImageStateGroup Custom { get; }

        IImageStateGroup Default { get; }

        IImageStateGroup PhoneDigital { get; }

        IImageStateGroup TV { get; }

        IImageStateGroup AudioJack { get; }

        IImageStateGroup BluetoothStreaming { get; }

        IImageStateGroup ZoomPositionAuto { get; }

        IImageStateGroup ZoomPositionBack { get; }

        IImageStateGroup ZoomPositionFront { get; }

        IImageStateGroup ZoomPositionLeft { get; }

        IImageStateGroup ZoomPositionRight { get; }
    }
}
