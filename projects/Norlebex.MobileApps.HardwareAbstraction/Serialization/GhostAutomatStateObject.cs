/*
 * Holds the device object with id 65520, built from the same four fields and with the same
 * three-entry checks as the object with id 64992. Each array is stored by reference and then
 * passed to the base class CheckArrayCount. That method throws ArgumentException when the length
 * differs from three, so a failed check returns no instance.
 */
using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    public class GhostAutomatStateObject : DeviceObjectBase
    {
        /// <summary>
        /// Only GhostAutomatState has object id 65520.
        /// </summary>
        public GhostAutomatStateObject(AUTOMAT_STATE_T automatState,
                                       Byte[] activeClasses,
                                       UInt16[] classProportions,
                                       EXCL_AS_TRIGGER_ALLROUND_AUTO_T exclusiveTrigger)
            : base(65520)
        {
            AutomatState = automatState;
            ActiveClasses = activeClasses;
            CheckArrayCount(ActiveClasses, ActiveClassesCount);
            ClassProportions = classProportions;
            CheckArrayCount(ClassProportions, ClassProportionsCount);
            ExclusiveTrigger = exclusiveTrigger;
        }

        /// <summary>
        /// Both counts are three. Four class proportions are rejected at the second check, after
        /// ActiveClasses has already passed.
        /// </summary>
        const Int32 ActiveClassesCount = 3;
        const Int32 ClassProportionsCount = 3;

        /// <summary>
        /// AUTOMAT_STATE_T.
        /// </summary>
        public AUTOMAT_STATE_T AutomatState { get; private set; }

        /// <summary>
        /// [ADVENTUM_SOUND_CLASI_T].
        /// </summary>
        public Byte[] ActiveClasses { get; private set; }

        /// <summary>
        /// [UINT_12Q4].
        /// </summary>
        public UInt16[] ClassProportions { get; private set; }

        /// <summary>
        /// EXCL_AS_TRIGGER_T_ALLROUND / EXCL_AS_TRIGGER_T_AUTO.
        /// </summary>
        public EXCL_AS_TRIGGER_ALLROUND_AUTO_T ExclusiveTrigger { get; private set; }
    }
}
