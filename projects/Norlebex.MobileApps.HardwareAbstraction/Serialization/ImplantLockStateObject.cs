/*
 * Wraps a single IMPLANT_LOCK_STATE_T value under object id 27. The constructor stores it without
 * any check, and the private setter keeps code outside the class from changing it.
 */
namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    public class ImplantLockStateObject : DeviceObjectBase
    {
        /// <summary>
        /// Only ImplantLockState has object id 27.
        /// </summary>
        public ImplantLockStateObject(IMPLANT_LOCK_STATE_T implantLockState)
            : base(27)
        {
            ImplantLockState = implantLockState;
        }

        /// <summary>
        /// IMPLANT_LOCK_STATE_T.
        /// </summary>
        public IMPLANT_LOCK_STATE_T ImplantLockState { get; private set; }
    }
}
