/*
 * Five access types, 0 to 4; StreamerLeft, StreamerRight, Tv and Phone alias the four EasyICom
 * values in order.
 */
namespace Norlebex.MobileApps.Model.Fitting
{
	public enum StreamingProgramAccessType
	{
		Unknown,
		EasyIComPlug,
		EasyIComFm,
		EasyIComA2Dp,
		EasyIComHfp,
		StreamerLeft = EasyIComPlug,
		StreamerRight = EasyIComFm,
		Tv = EasyIComA2Dp,
		Phone = EasyIComHfp
	}
}
