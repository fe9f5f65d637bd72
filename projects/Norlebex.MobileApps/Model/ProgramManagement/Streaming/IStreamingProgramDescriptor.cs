/*
 * Extends the program descriptor with a pause flag, the stream type, the stream state and the
 * hands-free profile state, all read-only.
 */
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
	public interface IStreamingProgramDescriptor : IProgramDescriptor
	{
		bool IsPaused { get; }

		StreamType StreamType { get; }

		StreamState StreamState { get; }

		HandsFreeProfileState HandsFreeProfileState { get; }
	}
}
