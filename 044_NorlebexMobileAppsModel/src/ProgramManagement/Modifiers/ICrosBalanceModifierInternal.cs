/*
 * Adds internal members to the Cros balance modifier: whether the microphone can be muted, a
 * forced balance set, and a muted-side update.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.ProgramManagement.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public interface ICrosBalanceModifierInternal : ICrosBalanceModifier
    {
        bool CanMicBeMuted { get; }
        Task ForceSetBalancePositionAsync(int balancePosition);
        void UpdateIsAnySideMuted(bool isAvailable);
    }
}
