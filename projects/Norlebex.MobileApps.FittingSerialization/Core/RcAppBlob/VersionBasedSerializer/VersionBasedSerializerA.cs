using System;
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Core.Compression;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header;
using Norlebex.MobileApps.FittingSerialization.Core.Serialization;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;
using Norlebex.MobileApps.FittingSerialization.Serialization.RcAppBlob.ProtocolBuffers;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer
{
    internal class VersionBasedSerializerA : VersionBasedSerializerBase
    {
        private readonly Version _serializationVersion = new Version(1, 1, 0, 0);
        private readonly IStreamCompressor _streamCompressor;

        /// <summary>
        /// The public constructor wires in the protocol-buffer serializer core and the binary
        /// header serializer; the internal one lets both be replaced.
        /// </summary>
        public VersionBasedSerializerA(IStreamCompressor streamCompressor)
            : this(new ProtocolBufferSerializer(), new RcAppBlobHeaderSerializer(), streamCompressor)
        {
        }

        internal VersionBasedSerializerA(ISerializerCore serializerCore, IRcAppBlobHeaderSerializer rcAppBlobHeaderSerializer, IStreamCompressor streamCompressor)
            : base(serializerCore, rcAppBlobHeaderSerializer)
        {
            _streamCompressor = Guard.ArgumentNotNull(streamCompressor, "streamCompressor");
        }

        public override Version SerializationVersion
        {
            get { return _serializationVersion; }
        }

        public override Version GetFittingSerializationVersion(IRcAppBlobHeader header, MemoryStream stream)
        {
            if (!IsValidVersion(header.FittingSerializationVersion))
            {
                return GetFittingSerializationVersionForLegacySerializer(stream);
            }

            return base.GetFittingSerializationVersion(header, stream);
        }

        public override IApplicationCompatibilityInfo GetApplicationCompatibilityInfo(MemoryStream stream)
        {
            using (var decompressedStream = Decompress(stream))
            {
                // Uses a wrapper type that exposes only the compatibility info rather than the
                // full blob wrapper.
                var applicationCompatibilityInfoWrapper = Deserialize<ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper>(decompressedStream);
                return applicationCompatibilityInfoWrapper.RcAppBlobApplicationCompatibilityInfoOnly.ApplicationCompatibilityInfo;
            }
        }

        public override void Serialize(IRcAppBlob rcAppBlob, Stream stream)
        {
            Guard.ArgumentNotNull(rcAppBlob, "rcAppBlob");
            Guard.ArgumentNotNull(stream, "stream");

            SerializeHeader(stream, rcAppBlob.RcAppBlobVersion);

            var protocolBufferSerializerWrapper = new ProtocolBufferSerializationWrapper(rcAppBlob);
            using (var uncompressedStream = new MemoryStream())
            {
                // SerializeBlob rewinds the temporary stream so the compressor sees the payload
                // from its start.
                SerializeBlob(uncompressedStream, protocolBufferSerializerWrapper);
                // Compress appends after the header and then rewinds the output to position 0, so
                // the caller can read header and payload from the beginning; the output stream
                // therefore has to support seeking.
                Compress(stream, uncompressedStream);
            }
        }

        public override IRcAppBlob Deserialize(Stream stream)
        {
            // Nothing here reads or skips a header; the compressor receives the stream at whatever
            // position the caller left it.
            using (var decompressedStream = Decompress(stream))
            {
                var protocolBufferSerializerWrapper = Deserialize<ProtocolBufferSerializationWrapper>(decompressedStream);
                return protocolBufferSerializerWrapper.RcAppBlob;
            }
        }

        public override bool CanDeserialize(IRcAppBlobHeader header)
        {
            return header.SerializationVersion.Equals(SerializationVersion) 
                || header.SerializationVersion.Equals(PreviouslySupportedSerializationVersionBackingField);
        }

        public static Version PreviouslySupportedSerializationVersion
        {
            get { return PreviouslySupportedSerializationVersionBackingField; }
        }
        /// <summary>
        /// Legacy scheme whose header holds only this version; RcAppBlobHeaderSerializer checks
        /// against it to stop reading after one version.
        /// </summary>
        private static readonly Version PreviouslySupportedSerializationVersionBackingField = new Version(1, 0, 0, 0);

        private void SerializeHeader(Stream stream, Version rcAppBlobVersion)
        {
            var rcAppBlobHeader = new Header.RcAppBlobHeader(SerializationVersion, rcAppBlobVersion);
            RcAppBlobHeaderSerializer.SerializeHeader(stream, rcAppBlobHeader);
        }

        private void SerializeBlob(Stream stream, ProtocolBufferSerializationWrapper protocolBufferSerializationWrapper)
        {
            SerializerCore.Serialize(stream, protocolBufferSerializationWrapper);
            stream.Position = 0;
        }

        private void Compress(Stream stream, MemoryStream uncompressedStream)
        {
            var compressedBlobData = _streamCompressor.Compress(uncompressedStream);
            stream.Write(compressedBlobData, 0, compressedBlobData.Length);
            stream.Position = 0;
        }

        private MemoryStream Decompress(Stream stream)
        {
            var decompressedBlobData = _streamCompressor.Decompress(stream);
            var decompressedStream = new MemoryStream(decompressedBlobData);
            return decompressedStream;
        }

        private Version GetFittingSerializationVersionForLegacySerializer(Stream stream)
        {
            using (var decompressedStream = Decompress(stream))
            {
                // Reads only the version part of the payload through a dedicated wrapper.
                var versionOnlyWrapper = Deserialize<ProtocolBufferSerializationVersionOnlyWrapper>(decompressedStream);
                var fittingSerializationVersion = versionOnlyWrapper.RcAppBlobVersionOnly.RcAppBlobVersion;
                return fittingSerializationVersion;
            }
        }

        private T Deserialize<T>(MemoryStream decompressedStream) where T : class
        {
            return SerializerCore.Deserialize<T>(decompressedStream);
        }

        private bool IsValidVersion(Version version)
        {
            return !version.Equals(Header.RcAppBlobHeader.DefaultFittingSerializationVersion);
        }
    }
}
