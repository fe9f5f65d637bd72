/*
 * Keeps registered serializers in a plain list in registration order and picks among them on
 * demand. ResolveSerializer asks each serializer whether it accepts the header and insists on
 * exactly one match, throwing for none or several. ResolveLatestSerializer returns the serializer
 * with the highest SerializationVersion and throws when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer.Container
{
    internal class VersionBasedSerializerContainer : IVersionBasedSerializerContainer
    {
        #region Fields

        private readonly IList<IVersionBasedSerializer> _container = new List<IVersionBasedSerializer>();

        #endregion

        #region Implementation of IVersionBasedSerializerContainer

        /// <summary>
        /// There is no duplicate check: registering the same instance twice makes every header it
        /// accepts resolve to two matches and throw.
        /// </summary>
        public void RegisterSerializer(IVersionBasedSerializer serializer)
        {
            Guard.ArgumentNotNull(serializer, "serializer");
            _container.Add(serializer);
        }

        public IVersionBasedSerializer ResolveSerializer(IRcAppBlobHeader header)
        {
            Guard.ArgumentNotNull(header, "header");

            var serializers = _container.Where(serializer => serializer.CanDeserialize(header)).ToList();
            var numberOfResolvedSerializers = serializers.Count();

            switch (numberOfResolvedSerializers)
            {
                case 0:
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "No serializers were found that can deserialize version {0}", header.SerializationVersion));
                case 1:
                    return serializers.Single();
                default:
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "Multiple valid serializers were found to deserialize version {0}", header.SerializationVersion));
            }
        }

        public IVersionBasedSerializer ResolveLatestSerializer()
        {
            if (_container.Count == 0)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture, "No serializers have been registered."));
            }

            return _container.OrderBy(serializer => serializer.SerializationVersion).Last();
        }

        #endregion
    }
}
