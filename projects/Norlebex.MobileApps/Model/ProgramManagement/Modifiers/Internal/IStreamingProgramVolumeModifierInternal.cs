/*
 * Internal side of the streaming volume modifier: it is updated from new stream capabilities and
 * returns a boolean result.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal
{
    public interface IStreamingProgramVolumeModifierInternal : IProgramModifier
    {
        bool Update(StreamCapabilities streamCapabilities);
    }
}
