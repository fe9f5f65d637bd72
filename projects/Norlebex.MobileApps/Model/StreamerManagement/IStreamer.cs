/*
 * Gives a streamer's device descriptor and product info and hands out its modifiers by type;
 * owners dispose it.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    /// <summary>
    /// The connected streamer accessory and its modifiers.
    /// </summary>
    public interface IStreamer : IDisposable
    {
        IDeviceDescriptor DeviceDescriptor { get; }

        IStreamerProductInfo ProductInfo { get; }

        /// <summary>
        /// The class constraint lets a lookup return null for a type the streamer lacks.
        /// </summary>
        TStreamerModifier GetModifier<TStreamerModifier>() where TStreamerModifier : class, IStreamerModifier;
    }
}
