namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
    /// <summary>
    /// This DeviceObject encapsulates an <see cref="EndUserProgram"/> of a device.
    /// </summary>
    public sealed class EndUserProgramObject : DeviceObjectBase
    {
        private readonly EndUserProgram _endUserProgram;

        /// <summary>
        /// Initializes a new instance of the <see cref="EndUserProgramObject"/> class.
        /// </summary>
        /// <param name="endUserProgram">The <see cref="EndUserProgram"/> that is encapsulated by this DeviceObject.</param>
        /// <param name="rawBytes">The raw bytes of the object as they were returned by the device.</param>
        public EndUserProgramObject(EndUserProgram endUserProgram, byte[] rawBytes)
            : base(rawBytes)
        {
            // Stored without a null check; the raw bytes go to the base class, so the decoded
            // program and the device's bytes travel together.
            _endUserProgram = endUserProgram;
        }

        /// <summary>
        /// Gets the <see cref="EndUserProgram"/> that is encapsulated by this DeviceObject.
        /// </summary>
        public EndUserProgram EndUserProgram
        {
            get { return _endUserProgram; }
        }
    }
}
