/*
 * Builds real and null streamers. For a real device it looks up the product info, asks the
 * modifier factory for that product's modifiers, wraps them in a collection manager and passes all
 * three into a new Streamer. The null streamer gets a manager over an empty modifier sequence and
 * no descriptor.
 */
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.ProductCatalog.StreamerManagement;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public sealed class StreamerFactory : IStreamerFactory
    {
        private readonly IStreamerModifierFactory _streamerModifierFactory;
        private readonly IStreamerModifierCollectionManagerFactory _streamerModifierCollectionManagerFactory;
        private readonly IStreamerProductInfoProvider _productInfoProvider;

        public StreamerFactory(
            IStreamerModifierFactory streamerModifierFactory,
            IStreamerModifierCollectionManagerFactory streamerModifierCollectionManagerFactory,
            IStreamerProductInfoProvider productInfoProvider)
        {
            _streamerModifierFactory = Guard.ArgumentNotNull(streamerModifierFactory, "streamerModifierFactory");
            _streamerModifierCollectionManagerFactory = Guard.ArgumentNotNull(streamerModifierCollectionManagerFactory, "streamerModifierCollectionManagerFactory");
            _productInfoProvider = Guard.ArgumentNotNull(productInfoProvider, "productInfoProvider");
        }

        public IStreamer CreateStreamer(IDeviceDescriptor descriptor)
        {
            Guard.ArgumentNotNull(descriptor, "descriptor");
            // The product info is resolved first because the modifier set is built from it.
            var productInfo = _productInfoProvider.RetrieveProductInfo(descriptor);
            
            return new Streamer(CreateStreamerModifierCollectionManager(productInfo), descriptor, productInfo);
        }

        public IStreamer CreateNullStreamer()
        {
            // Each call builds a new manager with no modifiers, so callers that want one shared
            // null streamer must cache it, as StreamerManager does.
            var streamerModifierCollectionManager = _streamerModifierCollectionManagerFactory.CreateModifierCollectionManager(Enumerable.Empty<IStreamerModifier>());
            
            return new Streamer(streamerModifierCollectionManager);
        }

        private IStreamerModifierCollectionManager CreateStreamerModifierCollectionManager(IStreamerProductInfo streamerProductInfo)
        {
            // The returned modifiers are handed to the collection manager, which is disposed when
            // the Streamer is disposed.
            var streamerModifiers = _streamerModifierFactory.CreateStreamerModifiers(streamerProductInfo);
            
            return _streamerModifierCollectionManagerFactory.CreateModifierCollectionManager(streamerModifiers);
        }
    }
}
