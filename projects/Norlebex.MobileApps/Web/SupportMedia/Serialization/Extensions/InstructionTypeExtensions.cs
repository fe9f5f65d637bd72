/*
 * Maps InstructionType values to the GUIDs used in transfer objects and back, with one fixed GUID
 * per instruction. ToDataTransferObject throws ArgumentOutOfRangeException for any enum value that
 * has no GUID, such as None. ToInstructionType does not throw: it returns None for any GUID it
 * does not recognise, so the two directions treat unknown input differently.
 */
using System;

using System.Globalization;
using Norlebex.MobileApps.Web.Common;

namespace Norlebex.MobileApps.Web.SupportMedia.Serialization.Extensions
{
    public static class InstructionTypeExtensions
    {
        #region "from and to Guid"
        // these values are given by the Web Service and Map.

        private static readonly Guid PutOnDeviceGuid = new Guid("B4ED7757-A8B3-4C11-AC0A-BC2A02D8B955");
        /// <summary>
        /// These fields are static readonly, so each string is parsed once when the class is first
        /// used; a string that failed to parse would make any member throw
        /// TypeInitializationException.
        /// </summary>
        private static readonly Guid TakeOffDeviceGuid = new Guid("225B589F-2974-47FF-951B-BB7F23C3E48F");
        private static readonly Guid ChangingBatteryGuid = new Guid("B1E4F571-8F87-47D5-ACE5-5E32867FD225");
        private static readonly Guid TurningDeviceOnOffGuid = new Guid("BF794800-38E1-4BCD-93FE-96F66BDD16DA");
        private static readonly Guid CleaningDeviceGuid = new Guid("3BE955D1-C2E9-4CCF-980E-90FC9110B32C");
        private static readonly Guid CleaningDeviceSlimTubeGuid = new Guid("A18BA5D9-A683-4E6F-B737-DBAD30443CED");
        private static readonly Guid DeepCleaningDeviceSlimTubeGuid = new Guid("DB7A784F-7814-4D03-94FD-6C3B450C13E9");
        private static readonly Guid CleaningDeviceRegularTubeGuid = new Guid("351FD77F-3C8C-4412-85EE-B9DA7D46946C");
        private static readonly Guid CleaningMicrophonePortsGuid = new Guid("768E330E-5488-43C2-B8BA-9377D89D1EDD");
        private static readonly Guid ChangingProgramOrVolumeGuid = new Guid("1911FA0C-AC66-4412-873B-7FC07319C34E");
        private static readonly Guid ChangingProgramGuid = new Guid("D56F7CBC-B3A2-497B-A4A1-FAC9FE7BD724");
        private static readonly Guid ChangingVolumeGuid = new Guid("9C5344A4-BA68-492B-9598-DD128C9A1617");
        private static readonly Guid UsingCleanDryKitGuid = new Guid("D5D7D54B-2AB1-4775-A551-A462A0FF1286");
        private static readonly Guid ReplacingWaxGuardGuid = new Guid("60A8C3A5-911B-452A-A552-836E3E57EF96");
        private static readonly Guid UsingTamperResistantBatteryDoorGuid = new Guid("D2C4EE94-C6C2-40BD-A210-E66151369D08");

        

        /// <summary>
        /// Each case returns the matching field, so ChangingBattery gives ChangingBatteryGuid, and
        /// passing that GUID to ToInstructionType gives ChangingBattery back. A new InstructionType
        /// member needs both a case here and a branch in ToInstructionType to round-trip.
        /// </summary>
        public static Guid ToDataTransferObject(this InstructionType instructionType)
        {
            switch (instructionType)
            {
                case InstructionType.PutOnDevice:
                    return PutOnDeviceGuid;
                case InstructionType.TakeOffDevice:
                    return TakeOffDeviceGuid;
                case InstructionType.ChangingBattery:
                    return ChangingBatteryGuid;
                case InstructionType.TurningDeviceOnOff:
                    return TurningDeviceOnOffGuid;
                case InstructionType.CleaningDevice:
                    return CleaningDeviceGuid;
                case InstructionType.CleaningDeviceSlimTube:
                    return CleaningDeviceSlimTubeGuid;
                case InstructionType.DeepCleaningDeviceSlimTube:
                    return DeepCleaningDeviceSlimTubeGuid;
                case InstructionType.CleaningDeviceRegularTube:
                    return CleaningDeviceRegularTubeGuid;
                case InstructionType.CleaningMicrophonePorts:
                    return CleaningMicrophonePortsGuid;
                case InstructionType.ChangingProgramOrVolume:
                    return ChangingProgramOrVolumeGuid;
                case InstructionType.ChangingProgram:
                    return ChangingProgramGuid;
                case InstructionType.ChangingVolume:
                    return ChangingVolumeGuid;
                case InstructionType.UsingCleanDryKit:
                    return UsingCleanDryKitGuid;
                case InstructionType.ReplacingWaxGuard:
                    return ReplacingWaxGuardGuid;
                case InstructionType.UsingTamperResistantBatteryDoor:
                    return UsingTamperResistantBatteryDoorGuid;
                // None reaches this branch, as does any value cast from an integer outside the
                // named members; for such a value the message shows its number, because that is
                // what Enum.ToString gives.
                default:
                {
                    throw new ArgumentOutOfRangeException("instructionType",
                                                          string.Format(CultureInfo.InvariantCulture,
                                                                        "Unsupported value for instructionType: {0}",
                                                                        instructionType));
                }
            }
        }

        /// <summary>
        /// Compares against each known GUID in turn and returns at the first match; every field
        /// holds a different literal, so the order of the checks does not change the result.
        /// Guid.Equals compares values, so the letter case used in the field literals has no
        /// effect.
        /// </summary>
        public static InstructionType ToInstructionType(this Guid guid)
        {
            if (guid.Equals(PutOnDeviceGuid))
            {
                return InstructionType.PutOnDevice;
            }

            if(guid.Equals(TakeOffDeviceGuid))
            {
                return InstructionType.TakeOffDevice;
            }

            if(guid.Equals(ChangingBatteryGuid))
            {
                return InstructionType.ChangingBattery;
            }

            if (guid.Equals(TurningDeviceOnOffGuid))
            {
                return InstructionType.TurningDeviceOnOff;
            }

            if(guid.Equals(CleaningDeviceGuid))
            {
                return InstructionType.CleaningDevice;
            }

            if (guid.Equals(CleaningDeviceSlimTubeGuid))
            {
                return InstructionType.CleaningDeviceSlimTube;
            }

            if(guid.Equals(DeepCleaningDeviceSlimTubeGuid))
            {
                return InstructionType.DeepCleaningDeviceSlimTube;
            }

            if(guid.Equals(CleaningDeviceRegularTubeGuid))
            {
                return InstructionType.CleaningDeviceRegularTube;
            }

            if(guid.Equals(CleaningMicrophonePortsGuid))
            {
                return InstructionType.CleaningMicrophonePorts;
            }

            if(guid.Equals(ChangingProgramOrVolumeGuid))
            {
                return InstructionType.ChangingProgramOrVolume;
            }

            if(guid.Equals(ChangingProgramGuid))
            {
                return InstructionType.ChangingProgram;
            }

            if(guid.Equals(ChangingVolumeGuid))
            {
                return InstructionType.ChangingVolume;
            }

            if(guid.Equals(UsingCleanDryKitGuid))
            {
                return InstructionType.UsingCleanDryKit;
            }

            if(guid.Equals(ReplacingWaxGuardGuid))
            {
                return InstructionType.ReplacingWaxGuard;
            }

            if(guid.Equals(UsingTamperResistantBatteryDoorGuid))
            {
                return InstructionType.UsingTamperResistantBatteryDoor;
            }

            // Any GUID not listed above ends here, so an unrecognised instruction from the service
            // comes through as None instead of raising an exception.
            return InstructionType.None;
        }

        #endregion
    }

}
