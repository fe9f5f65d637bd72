/*
 * ICrosBalanceFeature, IOutputFeature and ISmartFocusFeature derive from IHiStepFeature, and
 * IZoomControlFeature derives from IHiEnumFeature over ZoomPosition; none of them adds members.
 */
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures
{
    public interface ICrosBalanceFeature : Internal.IHiStepFeature
    {
    }

    public interface IOutputFeature : Internal.IHiStepFeature
    {
    }

    public interface ISmartFocusFeature : Internal.IHiStepFeature
    {
    }

    public interface IZoomControlFeature : Internal.IHiEnumFeature<ZoomPosition>
    {
    }
}
