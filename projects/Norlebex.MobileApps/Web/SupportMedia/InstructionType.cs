/*
 * Kinds of instruction a support video can cover. No member has an explicit number, so values
 * follow declaration order and None is 0, the default.
 */
namespace Norlebex.MobileApps.Web.SupportMedia
{
    public enum InstructionType
    {
        None,
        PutOnDevice,
        TakeOffDevice,
        ChangingBattery,
        TurningDeviceOnOff,
        CleaningDevice,
        CleaningDeviceSlimTube,
        DeepCleaningDeviceSlimTube,
        CleaningDeviceRegularTube,
        CleaningMicrophonePorts,
        ChangingProgramOrVolume,
        ChangingProgram,
        ChangingVolume,
        UsingCleanDryKit,
        ReplacingWaxGuard,
        UsingTamperResistantBatteryDoor
    }
}
