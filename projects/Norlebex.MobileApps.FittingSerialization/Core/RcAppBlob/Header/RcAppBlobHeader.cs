using System;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header
{
    internal class RcAppBlobHeader : IRcAppBlobHeader
    {
        #region Fields

        private readonly System.Version _fittingSerializationVersion;

        private readonly System.Version _serializationVersion;

        #endregion

        #region Constructors

        public RcAppBlobHeader(System.Version serializationVersion)
        {
            _serializationVersion = Guard.ArgumentNotNull(serializationVersion, "serializationVersion");
            _fittingSerializationVersion = DefaultFittingSerializationVersion;
        }

        public RcAppBlobHeader(System.Version serializationVersion, System.Version dataSchemaVersion)
        {
            _serializationVersion = Guard.ArgumentNotNull(serializationVersion, "serializationVersion");

            _fittingSerializationVersion = Guard.ArgumentNotNull(dataSchemaVersion, "dataSchemaVersion");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Uniquely defines the serialization scheme used in the binary file format.
        /// </summary>
        public System.Version SerializationVersion
        {
            get { return _serializationVersion; }
        }

        /// <summary>
        /// Uniquely defines the binary data model that was serialized independently from the binary file format.
        /// </summary>
        public System.Version FittingSerializationVersion
        {
            get { return _fittingSerializationVersion; }
        }

        /// <summary>
        /// Sentinel compared by VersionBasedSerializerA.IsValidVersion: a header holding it is
        /// treated as lacking its own fitting version, so that version is read from the payload
        /// instead.
        /// </summary>
        internal static Version DefaultFittingSerializationVersion
        {
            get { return DefaultFittingSerializationVersionBackingField; }
        }

        private static readonly System.Version DefaultFittingSerializationVersionBackingField = new Version(0, 0, 0, 0);

        #endregion
    }
}
