/*
 * Stream types numbered 0 to 6, where each later name aliases an earlier one; for example, FM
 * equals Euro (4) and TV equals TvLink (5).
 */
namespace Norlebex.MobileApps.Model.Streaming
{
    public enum StreamType
    {
        Unknown,
        A2dp,
        HandsFreeProfile,
        Jack,
        Euro,
        TvLink,
        RemoteMic,
        BluetoothDuplex = A2dp,
        PhoneCompanion = HandsFreeProfile,
        AudioJack = Jack,
        FM = Euro,
        TV = TvLink,
        BluetoothLEDuplex = RemoteMic
    }
}
