using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Protocols
{
	/// <summary>basic implementation of "Accessory" as seen from the local service-master</summary>
	public class AccessoryMasterCallbacks : IAccessoryMasterCallbacks {
	}//AccessoryMasterCallbacks
}//ns:Norlebex.Wap.Papi.Protocols
