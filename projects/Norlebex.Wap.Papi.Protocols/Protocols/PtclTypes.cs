/*
 * Numeric protocol identifiers as 32-bit values, one member per protocol family. Every value is
 * set explicitly, and the sequence skips 0, 3, 5, 0x10, 0x11, 0x1c and 0x1d.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// The uint base lets any 32-bit number be cast to this type. A cast of a number not listed
    /// here succeeds without error, so only Enum.IsDefined or a switch separates known values from
    /// unknown ones.
    /// </summary>
    public enum PtclTypes : uint
    {
        /// <summary>
        /// These are not bit flags: DeviceControl is 2 and Accessory is 4, but RemoteException is
        /// 6, which equals 2 | 4, so combining members with | gives ambiguous results.
        /// </summary>
        LinkControl = 0x00000001,
        DeviceControl = 0x00000002,
        Accessory = 0x00000004,
        RemoteException = 0x00000006,
        FileTransfer = 0x00000007,
        Stream = 0x00000008,
        Fitting = 0x00000009,
        TestApp = 0x0000000a,
        Config = 0x0000000b,
        AccessoryInfo = 0x0000000c,
        CustomAction = 0x0000000d,
        EngBattery = 0x0000000e,
        EngCrashHandler = 0x0000000f,
        RelayAisControl = 0x00000012,
        EngAudio = 0x00000013,
        EngBluetooth = 0x00000014,
        EngMarconi = 0x00000015,
        EngWipro = 0x00000016,
        EngGeneric = 0x00000017,
        EngPilotOne2 = 0x00000018,
        EngComPilot2 = 0x00000019,
        EngICube2 = 0x0000001a,
        EngBarion = 0x0000001b,
        IfariAudio = 0x0000001e,
        IfariBattery = 0x0000001f,
        IfariBluetooth = 0x00000020,
        IfariMarconi = 0x00000021,
        IfariWipro = 0x00000022,
        IfariGeneric = 0x00000023,
        IfariNeckloop = 0x00000024,
        IfariPilotOne2 = 0x00000025,
        IfariComPilot2 = 0x00000026,
        IfariICube2 = 0x00000027,
        IfariNanoCom = 0x00000028,
        Lyric3WandUi = 0x00000029,
        Lyric3HiFitting = 0x0000002a,
        EngNanoCom = 0x0000002b,
        RelayStreamer = 0x0000002c,
        RelayHiRemoteControl = 0x0000002d,
        RelayStreamerInfo = 0x0000002e,
        /// <summary>
        /// RelayStreamer_2 and RelayHiRemoteControl_2 are distinct members with their own values,
        /// 0x2f and 0x30, not aliases of 0x2c and 0x2d.
        /// </summary>
        RelayStreamer_2 = 0x0000002f,
        RelayHiRemoteControl_2 = 0x00000030,
        RelayHiAbstraction = 0x00000031,
        RelayVersion = 0x00000032,
    } ;
}
