/*
 * Feature contract with one read-only flag for whether the microphone can be muted, separate from
 * IMuteFeature.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures
{
    public interface ICrosMuteFeature : Internal.IHiFeature
    {
        bool CanMicBeMuted { get; }
    }
}
