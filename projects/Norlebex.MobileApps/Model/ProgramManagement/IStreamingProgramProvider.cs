/*
 * Exposes the streaming programs together with the active one and the paused one. Each of the two
 * has its own Has flag and its own change event, which carries the new program.
 */
using System;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    public interface IStreamingProgramProvider
    {
        IReadOnlyObservableCollection<IStreamingProgram> StreamingPrograms { get; }

        IStreamingProgram ActiveStreamingProgram { get; }

        bool HasActiveStreamingProgram { get; }

        IStreamingProgram PausedStreamingProgram { get; }

        bool HasPausedStreamingProgram { get; }

        event EventHandler<EventArgs<IStreamingProgram>> ActiveStreamingProgramChanged;

        event EventHandler<EventArgs<IStreamingProgram>> PausedStreamingProgramChanged;
    }
}
