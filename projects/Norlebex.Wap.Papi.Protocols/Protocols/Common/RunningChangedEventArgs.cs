using System;

namespace Norlebex.Wap.Papi.Protocols.Common
{
	/// <summary>
	/// event args for 'RunningChanged'
	/// </summary>
	public class RunningChangedEventArgs : EventArgs {
		/// <summary>shortcut to _isRunning</summary>
		public bool IsRunning {
			get {
				// The value is fixed at construction; the args carry no setter.
				return _isRunning;
			}
		}

		/// <summary>
		/// member of class RunningChangedEventArgs
		/// </summary>
		private bool _isRunning;

		/// <summary>
		/// C'tor for RunningChangedEventArgs
		/// </summary>
		public RunningChangedEventArgs(bool isRunning) {
			_isRunning = isRunning;
		}//RunningChangedEventArgs
	}//RunningChangedEventArgs
}//ns:Norlebex.Wap.Papi.Protocols.Common
