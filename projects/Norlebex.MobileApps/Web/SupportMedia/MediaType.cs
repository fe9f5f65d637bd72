/*
 * Kinds of support media; None is 0, the default.
 */
namespace Norlebex.MobileApps.Web.SupportMedia
{
    public enum MediaType
    {
        None,
        Video,
        Image,
        Iframe,
        Link
    }
}
