/*
 * Declares the request callbacks of the audio slave side. Each member receives the
 * IIfariAudioSlave that took the request and the decoded request message, and returns void. Any
 * reply therefore has to go out through a separate call rather than as a return value.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariAudio;

    /// <summary>
    /// Extends Common.IProtocolCtrlCallbacks, so an implementer must also supply every member that
    /// base interface declares.
    /// </summary>
    public interface IIfariAudioSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableTestModeReq(IIfariAudioSlave sender, EnableTestModeReq msg);
        void GetAnalogAudioDetectionStateReq(IIfariAudioSlave sender, GetAnalogAudioDetectionStateReq msg);
        void RunMicCalibrationReq(IIfariAudioSlave sender, RunMicCalibrationReq msg);
        /// <summary>
        /// License keys come in two kinds, TTS and CVC, and each kind has write, check and read
        /// requests: six callbacks in all.
        /// </summary>
        void WriteLicenseKeyTTSReq(IIfariAudioSlave sender, WriteLicenseKeyTTSReq msg);
        void CheckLicenseKeyTTSReq(IIfariAudioSlave sender, CheckLicenseKeyTTSReq msg);
        void WriteLicenseKeyCVCReq(IIfariAudioSlave sender, WriteLicenseKeyCVCReq msg);
        void CheckLicenseKeyCVCReq(IIfariAudioSlave sender, CheckLicenseKeyCVCReq msg);
        void ReadLicenseKeyTTSReq(IIfariAudioSlave sender, ReadLicenseKeyTTSReq msg);
        void ReadLicenseKeyCVCReq(IIfariAudioSlave sender, ReadLicenseKeyCVCReq msg);
        void SetupWssReq(IIfariAudioSlave sender, SetupWssReq msg);
        /// <summary>
        /// This is a distinct message type from RunMicCalibrationReq, so both callbacks must be
        /// implemented.
        /// </summary>
        void RunMicCalibrationWbReq(IIfariAudioSlave sender, RunMicCalibrationWbReq msg);
    }
}
