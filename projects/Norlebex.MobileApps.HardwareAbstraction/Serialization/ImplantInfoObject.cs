using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Holds the implant identity as exactly 11 entries.
    /// </summary>
    public class ImplantInfoObject : DeviceObjectBase
    {
        /// <summary>
        /// Only ImplantInfo has object id 28.
        /// </summary>
        public ImplantInfoObject(UInt16[] iD)
            : base(28)
        {
            ID = iD;
            // The check runs after the assignment, so a wrong length throws from the constructor
            // and no object is returned.
            CheckArrayCount(ID, IDCount);
        }

        /// <summary>
        /// Any change here changes the accepted input length for every caller.
        /// </summary>
        const Int32 IDCount = 11;

        /// <summary>
        /// UCHAR [0:0xFE].
        /// </summary>
        public UInt16[] ID { get; private set; }
    }
}
