using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
	/// <summary>
	/// basic implementation of "FileTransfer" as seen from the local service-master
	/// </summary>
	public class FileTransferMasterCallbacks : IFileTransferMasterCallbacks {
	}//CLASS:FileTransferMasterCallbacks
}//ns:Norlebex.Wap.Papi.Protocols
