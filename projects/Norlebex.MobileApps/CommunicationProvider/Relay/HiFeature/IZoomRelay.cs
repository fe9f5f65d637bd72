/*
 * Relay that sets the zoom to a ZoomPosition from the fitting model.
 */
using System.Threading.Tasks;

using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature
{
    public interface IZoomRelay : IRelay
    {
        Task SetZoomPositionAsync(ZoomPosition zoomPosition);
    }
}
