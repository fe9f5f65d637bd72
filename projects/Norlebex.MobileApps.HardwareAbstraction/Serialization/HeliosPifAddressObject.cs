namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
	/// <summary>
	/// Object number 100; the address is kept as a plain unsigned value.
	/// </summary>
	public class HeliosPifAddressObject : DeviceObjectBase
	{
	    public HeliosPifAddressObject(uint heliosPifAddress)
            : base(100)
	    {
            // No validation, so zero is accepted like any other value.
            HeliosPifAddress = heliosPifAddress;
	    }
        /// <summary>
        /// Helios PIF address the ear-level is connected to
        /// </summary>
	    public uint HeliosPifAddress { get; private set; }
	}
}
