using System;
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer.Container;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Exceptions;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;
using ApplicationCompatibilityInfo = Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob
{
    /// <summary>
    /// A serializer implementation for <see cref="IRcAppBlob"/>. The version specific serialization logic gets 
    /// delegated to the serializers resolved from the <see cref="IVersionBasedSerializerContainer"/>.
    /// </summary>
    public abstract class RcAppBlobSerializerBase : IRcAppBlobSerializer
    {
        /// <summary>
        /// The serializer for the RC-App-BLOB header.
        /// </summary>
        private readonly IRcAppBlobHeaderSerializer _rcAppBlobHeaderSerializer;

        /// <summary>
        /// Creates a new instance of <see cref="RcAppBlobSerializerBase"/>.
        /// </summary>
        protected internal RcAppBlobSerializerBase() 
            : this(new VersionBasedSerializerContainer(), new RcAppBlobHeaderSerializer())
        {
            
        }

        /// <summary>
        /// Creates a new instance of <see cref="RcAppBlobSerializerBase"/>. This constructor is only for testing purposes.
        /// </summary>
        internal RcAppBlobSerializerBase(IVersionBasedSerializerContainer versionBasedSerializerContainer, IRcAppBlobHeaderSerializer rcAppBlobHeaderSerializer)
        {
            _rcAppBlobHeaderSerializer = rcAppBlobHeaderSerializer.ArgumentNotNull("rcAppBlobHeaderSerializer");
            VersionBasedSerializerContainer = versionBasedSerializerContainer.ArgumentNotNull("versionBasedSerializerContainer");
        }

        /// <summary>
        /// Gets the <see cref="VersionBasedSerializerContainer"/>.
        /// </summary>
        protected internal IVersionBasedSerializerContainer VersionBasedSerializerContainer { get; private set; }

        /// <summary>
        /// Gets the fitting serialization version of this library.
        /// </summary>
        public Version FittingSerializationVersion { get { return this.GetAssemblyVersion(); } }

        /// <summary>
        /// Gets the Fitting Serialization version of the serialized data.
        /// </summary>
        /// <param name="stream">The data containing the information about the serialized version.</param>
        /// <returns>The <see cref="Version"/> that was used for serializing.</returns>
        /// <exception cref="VersionNotFoundException">Thrown in case when the serialized data is corrupt or the serializer doesn't support the serialized data.</exception>
        public Version GetFittingSerializationVersion(MemoryStream stream)
        {
            stream.ArgumentNotNull("stream");
            // Works on a copy so that reading the header and version leaves the caller's stream
            // position unchanged.
            var memoryStream = this.CloneMemoryStream(stream);

            try
            {
                var header = _rcAppBlobHeaderSerializer.DeserializeHeader(memoryStream);
                var serializer = this.VersionBasedSerializerContainer.ResolveSerializer(header);
                return serializer.GetFittingSerializationVersion(header, memoryStream);
            }
            catch (Exception exception)
            {
                // Every failure surfaces as VersionNotFoundException, including an unreadable
                // header or a header that no registered serializer handles. The null check above
                // sits outside the try block and still throws its own exception.
                throw new VersionNotFoundException("Could not retrieve version from serialized data", exception);
            }
        }

        /// <summary>
        /// Gets the compatibility between the application which used to save the data and an application version passed in.
        /// </summary>
        /// <param name="applicationIdentifier">The application identifier of the target version.</param>
        /// <param name="stream">The data containing the information about the application version which is saved in the provided data.</param>
        /// <returns>The <see cref="IApplicationCompatibilityResult"/> result of the version comparison.</returns>
        /// <exception cref="DeserializationException">Thrown in case when the serialized data is corrupt or the serializer doesn't support the serialized data.</exception>
        /// <exception cref="ApplicationNotFoundException">Thrown in case when the serializer does not support the specified application version.</exception>
        public IApplicationCompatibilityResult GetApplicationVersionCompatibility(ApplicationIdentifier applicationIdentifier, MemoryStream stream)
        {
            applicationIdentifier.EnumIsDefined("applicationIdentifier");
            stream.ArgumentNotNull("stream");

            var memoryStream = this.CloneMemoryStream(stream);

            var currentApplicationVersion = ApplicationCompatibilityInfo.GetCurrentApplicationVersion(applicationIdentifier);
            // A DeserializationException from reading the stored data is not caught here and
            // reaches the caller.
            var applicationCompatibilityInfo = this.GetApplicationCompatibilityInfo(memoryStream);

            // Data without compatibility info yields a result carrying only the current
            // application version.
            if (applicationCompatibilityInfo == null)
            {
                return new ApplicationCompatibilityResult(currentApplicationVersion);
            }

            var appDataFormatVersion = ApplicationCompatibilityInfo.GetApplicationDataSchemaVersion(applicationIdentifier, applicationCompatibilityInfo);
            return new ApplicationCompatibilityResult(currentApplicationVersion, appDataFormatVersion);
        }

        /// <summary>
        /// Serializes a <see cref="IRcAppBlob"/> using the latest existing serializer.
        /// </summary>
        /// <param name="rcAppBlob">The data that should be serialized.</param>
        /// <param name="stream">The resulting serialized data.</param>
        /// <exception cref="ArgumentNullException">Thrown in case when <paramref name="rcAppBlob"/> or <paramref name="stream"/> is null.</exception>
        /// <exception cref="SerializationException">Thrown in case when the serialization fails.</exception>
        public void Serialize(IRcAppBlob rcAppBlob, Stream stream)
        {
            rcAppBlob.ArgumentNotNull("rcAppBlob");
            stream.ArgumentNotNull("stream");

            // Always writes in the latest format, whatever format the blob was originally read
            // from.
            var latestSerializer = this.VersionBasedSerializerContainer.ResolveLatestSerializer();
            latestSerializer.Serialize(rcAppBlob, stream);
        }

        /// <summary>
        /// Deserializes a <see cref="IRcAppBlob"/> from the stream.
        /// </summary>
        /// <param name="stream">The stream containing the serialized data.</param>
        /// <returns>The deserialized blob.</returns>
        /// <exception cref="ArgumentNullException">Thrown in case when <paramref name="stream"/> is null.</exception>
        /// <exception cref="DeserializationException">
        /// Thrown in case when the the used deserializer does not support the serialized data anymore or the deserialization was unsuccessful.</exception>
        public IRcAppBlob Deserialize(Stream stream)
        {
            stream.ArgumentNotNull("stream");

            try
            {
                // Reads straight from the caller's stream, so its position moves past the header.
                // The resolved serializer then reads the body from there, which is why the header
                // must be read first.
                var header = _rcAppBlobHeaderSerializer.DeserializeHeader(stream);
                var serializer = this.VersionBasedSerializerContainer.ResolveSerializer(header);
                return serializer.Deserialize(stream);
            }
            catch (Exception exception)
            {
                // Wraps all failures in one type so that ValidateIfDeserializationIsPossible can
                // treat any DeserializationException as "not possible".
                throw new DeserializationException("Error during deserialization", exception);
            }
        }

        /// <summary>
        /// Verifies whether the data of the provided <paramref name="stream"/> can be deserialized or not.
        /// </summary>
        /// <param name="stream">The stream containing the serialized data.</param>
        /// <returns>True if the data can be deserialized; otherwise, false.</returns>
        public bool ValidateIfDeserializationIsPossible(MemoryStream stream)
        {
            stream.ArgumentNotNull("stream");
            var memoryStream = this.CloneMemoryStream(stream);

            try
            {
                // Runs a full deserialization on a copy and discards the result, so the caller's
                // stream position is left untouched.
                this.Deserialize(memoryStream);
            }
            catch (DeserializationException)
            {
                return false;
            }

            return true;
        }

        private IApplicationCompatibilityInfo GetApplicationCompatibilityInfo(MemoryStream stream)
        {
            stream.ArgumentNotNull("stream");

            try
            {
                var header = _rcAppBlobHeaderSerializer.DeserializeHeader(stream);
                var serializer = this.VersionBasedSerializerContainer.ResolveSerializer(header);
                // Reads on from the position after the header in the same stream, so the header
                // read above must come first.
                return serializer.GetApplicationCompatibilityInfo(stream);
            }
            catch (Exception exception)
            {
                throw new DeserializationException("Could not retrieve application compatibility version from serialized data", exception);
            }
        }
        
        private MemoryStream CloneMemoryStream(MemoryStream stream)
        {
            // ToArray copies the whole buffer whatever the current position is, so the clone holds
            // all the data and reading from it never moves the caller's stream.
            var memoryStream = new MemoryStream(stream.ToArray());

            // Restore the original position, because it got lost during the cloning
            memoryStream.Position = stream.Position;

            return memoryStream;
        }
    }
}
