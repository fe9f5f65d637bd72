/*
 * Streaming program that can be paused and unpaused and is kept current through three Update
 * overloads: hands-free profile state, stream state and stream capabilities.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    /// <summary>
    /// A program that plays one stream of the streamer.
    /// </summary>
    public interface IStreamingProgram : IStreamingProgramDescriptor, IModifiableProgramInternal
    {
        byte Identifier { get; }

        bool SetPaused();

        bool SetUnpaused();

        void Update(HandsFreeProfileState handsFreeProfileState);

        void Update(StreamState streamState);

        void Update(StreamCapabilities streamCapabilities);
    }
}
