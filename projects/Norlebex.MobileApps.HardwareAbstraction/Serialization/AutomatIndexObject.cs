namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Object number 65008 is fixed for this record.
    /// </summary>
    public class AutomatIndexObject : DeviceObjectBase
    {
        /// <summary>
        /// Only AutomatIndex has object id 65008.
        /// </summary>
        public AutomatIndexObject(byte automatIndex)
            : base(65008)
        {
            // Any byte is stored here; the [0:9] range in the property note is not enforced.
            AutomatIndex = automatIndex;
        }

        /// <summary>
        /// Only in PIL!
        /// [0:9].
        /// </summary>
        public byte AutomatIndex { get; private set; } 
    }
}
