namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Get or set the end user program.
    /// </summary>
    public class EndUserProgramObject : DeviceObjectBase
    {
        /// <summary>
        /// Object number 64976 is fixed; the program byte is stored without range or bit
        /// conversion.
        /// </summary>
        public EndUserProgramObject(byte endUserProgram)
            : base(64976)
        {
            // Any byte value, including zero, is accepted here.
            EndUserProgram = endUserProgram;
        }

        /// <summary>
        /// Internally, the program number is represented as one basis for a bitfield.
        /// </summary>
        public byte EndUserProgram { get; private set; }
    }
}
