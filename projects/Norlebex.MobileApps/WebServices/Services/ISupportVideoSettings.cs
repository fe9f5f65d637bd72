/*
 * Validatable settings for one side: the available videos as a read-only observable collection and
 * the requested HI type as a string.
 */
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Web.SupportMedia;

namespace Norlebex.MobileApps.WebServices.Services
{
    public interface ISupportVideoSettings : IValidatableSettings
    {
        IReadOnlyObservableCollection<IVideoInfo> AvailableVideos { get; }

        string RequestedHiType { get; }
    }
}
