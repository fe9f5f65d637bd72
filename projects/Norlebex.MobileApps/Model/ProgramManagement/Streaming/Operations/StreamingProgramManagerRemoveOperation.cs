/*
 * Turns the removal of a streaming program into a change descriptor. The program is disposed, and
 * a Remove descriptor listing only that program is returned. No collection is changed here.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    public sealed class StreamingProgramManagerRemoveOperation : IStreamingProgramManagerRemoveOperation
    {
        public StreamingProgramManagerRemoveOperation()
        {
        }

        public ProgramCollectionChangedDescriptor<IStreamingProgram> Remove(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));
            return RemoveAndDispose(streamingProgram);
        }

        private static ProgramCollectionChangedDescriptor<IStreamingProgram> RemoveAndDispose(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));
            // Disposal happens before the descriptor is built, so the descriptor always lists a
            // program that has already been disposed.
            streamingProgram.Dispose();

            return new ProgramCollectionChangedDescriptor<IStreamingProgram>(
                ProgramCollectionChangedAction.Remove,
                new[] { streamingProgram });
        }
    }
}
