/*
 * Private label values; Elroto is not a separate value but an alias equal to None (1).
 */
namespace Norlebex.MobileApps.Model.Common
{
	public enum PrivateLabel
	{
		Unknown = 0,
		None = 1,
		GARRADEX = 2,
		Ralviza = 3,
		TorriRen = 4,
		DorveniaGenericPL = 5,
		Alreza = 6,
		Selrafen = 7,
		Mitano = 8,
		Balance = 9,
		Elroto = None
	}
}
