/*
 * One asynchronous call whose result is a sequence of IVideoInfo items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public interface IGetMediaInfoOperation
    {
        Task<IEnumerable<IVideoInfo>> GetVideosAsync();
    }
}
