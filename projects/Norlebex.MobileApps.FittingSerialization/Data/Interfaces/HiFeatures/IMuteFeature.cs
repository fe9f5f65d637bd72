/*
 * Feature contract with one read-only flag for whether the microphone can be muted.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures
{
    public interface IMuteFeature : Internal.IHiFeature
    {
        bool CanMicBeMuted { get; }
    }
}
