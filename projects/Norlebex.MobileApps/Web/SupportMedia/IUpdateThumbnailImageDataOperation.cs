/*
 * One asynchronous step with no result beyond the returned Task.
 */
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public interface IUpdateThumbnailImageDataOperation
    {
        Task RunAsync();
    }
}
