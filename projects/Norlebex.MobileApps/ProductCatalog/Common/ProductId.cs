/*
 * Streamer and accessory product identifiers; None and its alias InvalidDevice both hold 0, the
 * default.
 */
namespace Norlebex.MobileApps.ProductCatalog.Common
{
    public enum ProductId
    {
        None,
        Unknown,
        ComPilot2,
        ComPilotAir2,
        UDirect3,
        Jaltevia,
        ComPilot,
        UDirect2,
		UDirect,
        Com,
        NanoCom,
        InvalidDevice = None
    }
}
