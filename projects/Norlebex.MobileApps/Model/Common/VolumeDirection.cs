namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Indicates a volume change direction.
	/// </summary>
	public enum VolumeDirection
	{
		/// <summary>
		/// Increase volume.
		/// </summary>
		Up,
		/// <summary>
		/// Decrease volume.
		/// </summary>
		Down,
		Increase = Up,
		Decrease = Down,
		Louder = Up,
		Quieter = Down
	}
}
