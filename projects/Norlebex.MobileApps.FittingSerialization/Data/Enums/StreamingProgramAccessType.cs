/*
 * Ways a streaming program is reached, explicitly numbered from Undefined at zero up to 10 so
 * stored values stay fixed.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum StreamingProgramAccessType
    {
        Undefined   = 0,
        Toggle      = 1,
        EasyPhone   = 2,
        EasyFm      = 3,
        EasyZoom    = 4,
        EasyIComPlug = 5,
        EasyIComFm = 6,
        EasyIComA2Dp = 7,
        EasyIComHfp = 8,
        EasyClickAndTalk = 9,
        EasyRcTelephone = 10
    }
}
