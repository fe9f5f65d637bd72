using System.ComponentModel;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
	/// <summary>
	/// Common descriptor interface for all programs.
	/// </summary>
	public interface IProgramDescriptor : INotifyPropertyChanged
	{
		/// <summary>
		/// Indicates the state of the program.
		/// </summary>
		bool IsActive { get; }

		/// <summary>
		/// Returns the name of the program. 
		/// </summary>
		string Name { get; }
	}
}
