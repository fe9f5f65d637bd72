/*
 * Declares 32 master-side callback interfaces. Each is empty and derives from the empty
 * IProtocolCtrlCallbacks, so each can be passed wherever that base is expected. None adds a
 * member, so a class implements any of them with no code, and a type check is the only thing that
 * tells them apart.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryInfoMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IAccessoryMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IConfigMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface ICustomActionMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    /// <summary>
    /// The Eng and Ifari groups share Audio, Battery, Bluetooth, ComPilot2, Generic, ICube2,
    /// Marconi, NanoCom, PilotOne2 and Wipro. Only Eng also has Barion and CrashHandler, and only
    /// Ifari also has Neckloop.
    /// </summary>
    public interface IEngAudioMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngBarionMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngBatteryMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngBluetoothMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngComPilot2MasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngCrashHandlerMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngGenericMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngICube2MasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngMarconiMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngNanoComMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngPilotOne2MasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IEngWiproMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IFileTransferMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariAudioMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariBatteryMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariBluetoothMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariComPilot2MasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariGenericMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariICube2MasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariMarconiMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariNanoComMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariNeckloopMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariPilotOne2MasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IIfariWiproMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface ILyric3HiFittingMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    /// <summary>
    /// Being empty, these interfaces cannot clash, so one class can implement several Relay ones at
    /// once.
    /// </summary>
    public interface IRelayHiAbstractionMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IRelayStreamerInfoMasterCallbacks : IProtocolCtrlCallbacks
    {
    }

    public interface IRelayVersionMasterCallbacks : IProtocolCtrlCallbacks
    {
    }
}
