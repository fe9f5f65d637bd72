/*
 * Three states, Unknown (0), CannotConnect (1) and CanConnect (2); every other member aliases one
 * of them, so Locked equals CannotConnect.
 */
namespace Norlebex.MobileApps.Model.Common
{
	public enum StreamerConnectabilityState
	{
		Unknown,
		CannotConnect,
		CanConnect,
		Undetermined = Unknown,
		Connectable = CanConnect,
		NotAvailable = CannotConnect,
		Unlocked = CanConnect,
		Locked = CannotConnect,
		Undefined = Unknown
	}
}
