namespace Norlebex.MobileApps.Model.Communication
{
	public enum ConnectionFailure
	{
		/// <summary>
		/// None is the default value, 0.
		/// </summary>
		None, // No failure at all.
		Cancelled, // If the user cancelled the connection setup.
		NotFitted, // Hearing instrument is not fitted.
		InvalidBlob,
		ApplicationUpgradeRequired,
		Unknown, // For all remaining errors.
		Timeout, // The connection test did not finish in time.
		InvalidFitting = InvalidBlob,
		AccessoryNotSupported = Timeout + 1,
		InvalidRcApp = InvalidBlob,
		Other = Unknown,
		UnsupportedApplication = AccessoryNotSupported
	}
}
