/*
 * Holds the device object with id 64992: an automat state, an exclusive trigger and two
 * three-entry arrays. The constructor stores each argument in a privately set property. It passes
 * each array to the base class CheckArrayCount right after storing it, so an instance is only
 * returned when both arrays have exactly three entries.
 */
using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    public class AutomatStateObject : DeviceObjectBase
    {
        /// <summary>
        /// Only AutomatState has object id 64992.
        /// </summary>
        public AutomatStateObject(AUTOMAT_STATE_T automatState,
                                  Byte[] activeClasses,
                                  UInt16[] classProportions,
                                  EXCL_AS_TRIGGER_ALLROUND_AUTO_T exclusiveTrigger)
            : base(64992)
        {
            AutomatState = automatState;
            ActiveClasses = activeClasses;
            // A length other than three, such as two, throws ArgumentException. A null array
            // throws NullReferenceException when its Length is read.
            CheckArrayCount(ActiveClasses, ActiveClassesCount);
            ClassProportions = classProportions;
            CheckArrayCount(ClassProportions, ClassProportionsCount);
            ExclusiveTrigger = exclusiveTrigger;
        }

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
