/*
 * Provides blob serialization by forwarding to the injected IRcAppBlobSerializer, and checks
 * whether a serialized blob is compatible with the running application. Before each check, the
 * application environment's type identifier is mapped to the serializer's ApplicationIdentifier.
 */
namespace Norlebex.MobileApps.Infrastructure.Serialization
{
    using System;
    using System.IO;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.Infrastructure.Environment;

    public sealed class SerializationService : ISerializationService
    {
        private readonly IRcAppBlobSerializer _rcAppBlobSerializer;
        private readonly IApplicationEnvironment _applicationEnvironment;

        public SerializationService(IRcAppBlobSerializer rcAppBlobSerializer, IApplicationEnvironment applicationEnvironment)
        {
            // The value returned by the guard is the one stored, so each dependency is checked at
            // construction.
            _rcAppBlobSerializer = Guard.ArgumentNotNull(rcAppBlobSerializer, "rcAppBlobSerializer");
            _applicationEnvironment = Guard.ArgumentNotNull(applicationEnvironment, "applicationEnvironment");
        }

        #region Implementation of ISerializationService

        public void Serialize(IRcAppBlob rcAppBlob, Stream stream)
        {
            _rcAppBlobSerializer.Serialize(rcAppBlob, stream);
        }

        public IRcAppBlob Deserialize(Stream stream)
        {
            return _rcAppBlobSerializer.Deserialize(stream);
        }

        /// <summary>
        /// The identifier is looked up on every call, so a change in the environment's application
        /// type shows in the next check.
        /// </summary>
        public IApplicationCompatibilityResult CheckApplicationCompatibility(MemoryStream memoryStream)
        {
            ApplicationIdentifier applicationIdentifier = GetApplicationIdentifier();
            return _rcAppBlobSerializer.GetApplicationVersionCompatibility(applicationIdentifier, memoryStream);
        }

        #endregion

        #region Control Flow

        private ApplicationIdentifier GetApplicationIdentifier()
        {
            // Each of the three known application types maps to the ApplicationIdentifier of the
            // same name, for example RetailApp to RetailApp.
            switch(_applicationEnvironment.ApplicationTypeIdentifier)
            {
                case ApplicationTypeIdentifier.MobileApp:
                    return ApplicationIdentifier.MobileApp;
                case ApplicationTypeIdentifier.RemoteApp:
                    return ApplicationIdentifier.RemoteApp;
                case ApplicationTypeIdentifier.RetailApp:
                    return ApplicationIdentifier.RetailApp;
                default:
                    // Any other application type identifier throws, so no compatibility check is
                    // made for it.
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
