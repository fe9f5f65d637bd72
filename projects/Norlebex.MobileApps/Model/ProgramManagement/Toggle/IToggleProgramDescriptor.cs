using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
	/// <summary>
	/// Descriptor interface for all toggle based programs.
	/// </summary>
	public interface IToggleProgramDescriptor : IProgramDescriptor
	{
		/// <summary>
		/// Indicates the type of a <see cref="IToggleProgramDescriptor" /> instance.
		/// </summary>
		ProgramType ProgramType { get; }

		/// <summary>
		/// Indicates the program instance identifier. Normally, a program type can have got multiple
		/// instances - multiple Manual&lt;x&gt; programs for example.
		/// </summary>
		uint ProgramInstanceIdentifier { get; }

		/// <summary>
		/// Indicates a unique identifier for the icon to be used.
		/// </summary>
		ProgramIconId IconId { get; }

		/// <summary>
		/// Indicates whether this is the program that will be restored after power up.
		/// </summary>
		bool IsStartupProgram { get; }
	}
}
