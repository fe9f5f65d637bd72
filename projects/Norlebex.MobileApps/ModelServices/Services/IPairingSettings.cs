using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Services;
using Norlebex.MobileApps.ModelServices.Connectivity;
using System.Collections.Generic;

namespace Norlebex.MobileApps.ModelServices.Services
{
    ///<summary>
    /// Settings of the hearing instrument pairing service.
    ///</summary>
    public interface IPairingSettings : IValidatableSettings
    {
        /// <summary> List of hearing instruments discovered during discovery.</summary>
        IReadOnlyList<IDeviceInfo> DiscoveredDevices { get; }

        /// <summary> List of user interactions required to complete a device pairing.</summary>
        IReadOnlyDictionary<IDeviceInfo, PairingState> ActivePairingRequests { get; }

        /// <summary> Whether the discovery running (<code>true</code>) or not (<code>false</code>).</summary>
        bool IsDiscovering { get; }
    }
}
