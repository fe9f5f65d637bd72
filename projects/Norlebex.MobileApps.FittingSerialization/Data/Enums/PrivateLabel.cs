/*
 * Labels stored with each device configuration. Values are explicit, so a stored number keeps its
 * meaning; no member uses 3 to 5.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum PrivateLabel
    {
         None = 0,
         GARRADEX = 1,
         Ralviza = 2,
         TorriRen = 6,
		 DorveniaGenericPL = 7,
         Alreza = 8,
         Argosy = 9,
         Mitano = 10,    
         Unknown = 11,
         Balance = 12
    }
}
