/*
 * Writes and reads a blob header as a sequence of Version values. Each value is stored as four
 * 4-byte integers (Major, Minor, Build, Revision) in BitConverter's byte order, so a full header
 * takes 32 bytes. DeserializeHeader reads the scheme version first. If it equals the legacy
 * version exposed by VersionBasedSerializerA, the header ends there after 16 bytes and the fitting
 * version keeps its default; otherwise a second version follows. Because Version reports -1 for
 * unset components, the reader maps trailing negative values back to shorter Version instances.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header
{
    internal class RcAppBlobHeaderSerializer : IRcAppBlobHeaderSerializer
    {
        #region Implementation of IRcAppBlobHeaderSerializer

        public void SerializeHeader(Stream stream, IRcAppBlobHeader rcAppBlobHeader)
        {
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(rcAppBlobHeader, "rcAppBlobHeader");

            WriteVersionToStream(rcAppBlobHeader.SerializationVersion, stream);
            WriteVersionToStream(rcAppBlobHeader.FittingSerializationVersion, stream);
        }

        public IRcAppBlobHeader DeserializeHeader(Stream stream)
        {
            Guard.ArgumentNotNull(stream, "stream");

            var serializerVersion = ReadVersionFromStream(stream);

            // In case the backwards compatible version is read, only a single version is present in the files header
            if (IsLegacySerializerVersion(serializerVersion))
            {
                return new RcAppBlobHeader(serializerVersion);
            }

            // Both reads consume bytes in sequence, so the stream must still sit right after the
            // first version here.
            var dataSchemaVersion = ReadVersionFromStream(stream);
            return new RcAppBlobHeader(serializerVersion, dataSchemaVersion);
        }

        private void WriteVersionToStream(Version version, Stream stream)
        {
            Int32ToStream(version.Major, stream);
            Int32ToStream(version.Minor, stream);
            Int32ToStream(version.Build, stream);
            Int32ToStream(version.Revision, stream);
        }

        /// <summary>
        /// Example: new Version(2, 3) is written as 2, 3, -1, -1. On reading, the revision and then
        /// the build fail the check, and the result is again Version(2, 3). A negative major or
        /// minor ends in the SerializationException.
        /// </summary>
        private Version ReadVersionFromStream(Stream stream)
        {
            // First we assume a valid version with all four values set: Major.Minor.Build.Revision
            var major = Int32FromStream(stream);
            var minor = Int32FromStream(stream);
            var build = Int32FromStream(stream);
            var revision = Int32FromStream(stream);

            if (AreAllValidVersionArguments(major, minor, build, revision))
            {
                return new Version(major, minor, build, revision);
            }

            // If there is no valid revision then we try Major.Minor.Build
            if (AreAllValidVersionArguments(major, minor, build))
            {
                return new Version(major, minor, build);
            }

            // If there is no valid build then we try Major.Minor
            if (AreAllValidVersionArguments(major, minor))
            {
                return new Version(major, minor);
            }

            throw new SerializationException("Unable to deserialize Version from stream, data is invalid.");
        }

        private static void Int32ToStream(Int32 value, Stream stream)
        {
            var bytesToWrite = BitConverter.GetBytes(value);
            stream.Write(bytesToWrite, 0, bytesToWrite.Length);
        }

        private static Int32 Int32FromStream(Stream stream)
        {
            var readFromStreamBuffer = new byte[4];
            stream.Read(readFromStreamBuffer, 0, 4);

            return BitConverter.ToInt32(readFromStreamBuffer, 0);
        }

        /// <summary>
        /// True only when no value is negative; an empty argument list would also pass, but every
        /// call here passes at least two values.
        /// </summary>
        private static bool AreAllValidVersionArguments(params Int32[] values)
        {
            return values.All(value => value >= 0);
        }

        private bool IsLegacySerializerVersion(Version serializerVersion)
        {
            return serializerVersion.Equals(VersionBasedSerializerA.PreviouslySupportedSerializationVersion);
        }

        #endregion
    }
}
