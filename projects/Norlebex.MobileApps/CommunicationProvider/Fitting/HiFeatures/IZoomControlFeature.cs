using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    /// <summary>
    /// Zoom control feature of a program: the current zoom position and the positions it allows.
    /// </summary>
    public interface IZoomControlFeature : IHiEnumFeature<ZoomPosition>
    {
    }
}
