using Norlebex.MobileApps.ProductCatalog;

// ReSharper disable once CheckNamespace
namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    /// <summary> Device information relevant for connectivity.</summary>
    public interface IDeviceInfo
    {
        /// <summary> The device name.</summary>
        string Name { get; }

        /// <summary> Product information about the streamer.</summary>
        IStreamerProductInfo StreamerProductInfo { get; }
    }
}
