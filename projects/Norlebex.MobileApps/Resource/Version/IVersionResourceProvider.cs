/*
 * Supplies the app version resource as a parsed XML document.
 */
using System.Xml.Linq;

namespace Norlebex.MobileApps.Resource.Version
{
    public interface IVersionResourceProvider
    {
        XDocument AppVersionResource { get; }
    }
}
