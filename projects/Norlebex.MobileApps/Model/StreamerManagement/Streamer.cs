/*
 * Represents one streamer device as its descriptor, its product info and a collection manager that
 * hands out its modifiers. The one-argument constructor builds the null streamer used when no
 * device is present: it has no descriptor and uses the shared null product info. Disposing the
 * streamer disposes the modifier collection manager.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public sealed class Streamer : IStreamer
    {
        private readonly IStreamerModifierCollectionManager _streamerModifierCollectionManager;
        private readonly IDeviceDescriptor _descriptor;
        private readonly IStreamerProductInfo _productInfo;

        public Streamer(
            IStreamerModifierCollectionManager streamerModifierCollectionManager)
        {
            _streamerModifierCollectionManager = Guard.ArgumentNotNull(streamerModifierCollectionManager, "streamerModifierCollectionManager");
            // DeviceDescriptor therefore returns null for the null streamer, so callers must check
            // it; ProductInfo is never null here.
            _descriptor = null;
            _productInfo = StreamerProductInfo.NullInstance;
        }

        public Streamer(
            IStreamerModifierCollectionManager streamerModifierCollectionManager,
            IDeviceDescriptor descriptor,
            IStreamerProductInfo productInfo)
        {
            _streamerModifierCollectionManager = Guard.ArgumentNotNull(streamerModifierCollectionManager, "streamerModifierCollectionManager");
            _descriptor = Guard.ArgumentNotNull(descriptor, "descriptor");
            _productInfo = Guard.ArgumentNotNull(productInfo, "productInfo");
        }

        public void Dispose()
        {
            _streamerModifierCollectionManager.Dispose();
        }

        public IDeviceDescriptor DeviceDescriptor
        {
            get { return _descriptor; }
        }

        public IStreamerProductInfo ProductInfo
        {
            get { return _productInfo; }
        }

        public TStreamerModifier GetModifier<TStreamerModifier>() where TStreamerModifier : class, Modifiers.IStreamerModifier
        {
            // The lookup is passed straight to the manager; for the null streamer that manager was
            // built from an empty modifier list.
            return _streamerModifierCollectionManager.GetStreamerModifier<TStreamerModifier>();
        }
    }
}
