/*
 * Keeps the current fitting blob container in memory and mirrors it to key-value storage as two
 * base64 strings, one for the serialized blob and one for its guid. The constructor restores the
 * cached container and falls back to an empty one when a key is missing or the data cannot be
 * read. UpdateFittingData and ClearFittingData replace the container through the private
 * BlobContainer setter, which raises FittingUpdated with whether data is now present. The public
 * data properties call EnsureBlobIsValid first and throw when the container is empty, so callers
 * should check HasFittingData before reading them.
 */
using System;
using System.IO;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.FittingSerialization.Data.Exceptions;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.Infrastructure.Serialization;
using Norlebex.MobileApps.Infrastructure.Storage;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    public sealed class FittingProvider : IFittingProviderInternal
    {
        private readonly IStorageService _storage;
        private readonly ISerializationService _serializationService;

        /// <summary>
        /// Starts as the restored or an empty container and is replaced only through the
        /// BlobContainer setter.
        /// </summary>
        private RcAppBlobContainer _blobContainer;

        public const string GuidKey = "FittingProvider.GuidKey";
        public const string BlobKey = "FittingProvider.BlobKey";

        public FittingProvider(IStorageService storage, ISerializationService serializationService)
        {
            _storage = Guard.ArgumentNotNull(storage, "storage");
            _serializationService = Guard.ArgumentNotNull(serializationService, "serializationService");

            RcAppBlobContainer blobContainer;
            // A failed read leaves blobContainer null, so an empty container is used instead and
            // HasFittingData starts out false.
            if (TryReadBlobFromStorage(out blobContainer) == false)
                blobContainer = new RcAppBlobContainer();

            _blobContainer = blobContainer;
        }

        public bool HasFittingData
        {
            // Reads the container directly without EnsureBlobIsValid, so it does not throw when
            // the container is empty.
            get { return (BlobContainer.IsEmpty == false); }
        }

        public event EventHandler<EventArgs<bool>> FittingUpdated;

        public string FittingSoftwareName
        {
            get
            {
                EnsureBlobIsValid();

                return BlobContainer.Blob.FittingSoftwareName;
            }
        }

        public Version FittingSoftwareVersion
        {
            get
            {
                EnsureBlobIsValid();

                return BlobContainer.Blob.FittingSoftwareVersion;
            }
        }

        public DateTime Timestamp
        {
            get
            {
                EnsureBlobIsValid();

                return BlobContainer.Blob.Timestamp;
            }
        }

        public Version RcAppBlobVersion
        {
            get
            {
                EnsureBlobIsValid();

                return BlobContainer.Blob.RcAppBlobVersion;
            }
        }

        public Sides FittingSides
        {
            get
            {
                // Both lookups go through HiFittingConfigurations, so an empty container throws
                // FittingProviderException here instead of yielding a Sides value.
                var hiFittingConfigurationLeft = HiFittingConfigurations[Side.Left];
                var hiFittingConfigurationRight = HiFittingConfigurations[Side.Right];

                // A side counts as fitted when its configuration is not null; for example, left
                // present and right null yields Sides.Left.
                if (hiFittingConfigurationLeft != null && hiFittingConfigurationRight != null)
                    return Sides.Left | Sides.Right;

                if (hiFittingConfigurationLeft != null)
                    return Sides.Left;

                if (hiFittingConfigurationRight != null)
                    return Sides.Right;

                return Sides.None;
            }
        }

        public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get
            {
                EnsureBlobIsValid();

                return BlobContainer.HiFittingConfigurations;
            }
        }

        public IFittingConfiguration FittingConfiguration
        {
            get
            {
                EnsureBlobIsValid();

                return BlobContainer.FittingConfiguration;
            }
        }

        public void UpdateFittingData(RcAppBlobContainer blobContainer)
        {
            Guard.ArgumentNotNull(blobContainer, "blobContainer");

            // An empty container is ignored without error: there is no state change, no event and
            // no storage write.
            if (IsBlobContainerValid(blobContainer) == false)
            {
                return;
            }

            // Assigning before the write means the in-memory data and the FittingUpdated event
            // change even when caching fails below; a failed write is only logged as a warning.
            BlobContainer = blobContainer;

            if (TryWriteBlobToStorage(blobContainer) == false)
            {
                LogService.Log(this, LogSeverity.Warn, "Failed to cache fitting blob information");
            }
        }

        public void ClearFittingData()
        {
            // Both keys are removed, so the next construction finds no cache and starts empty.
            _storage.Remove(BlobKey);
            _storage.Remove(GuidKey);

            // Goes through the setter, whose event argument is false because the new container is
            // empty.
            BlobContainer = new RcAppBlobContainer();
        }

        #region Private Methods

        private RcAppBlobContainer BlobContainer
        {
            get
            {
                return _blobContainer;
            }

            set
            {
                // The event argument is built from the new container, so it reflects the data
                // after the assignment.
                FittingUpdated.ChangeAndNotify(ref _blobContainer, value, this, new EventArgs<bool>(value.IsEmpty == false));
            }
        }

        private void EnsureBlobIsValid()
        {
            if (IsBlobContainerValid(BlobContainer) == false)
            {
                throw new FittingProviderException("No fitting data available.");
            }
        }

        private bool IsBlobContainerValid(RcAppBlobContainer blobContainer)
        {
            if (blobContainer.IsEmpty)
                return false;

            return true;
        }

        private bool TryWriteBlobToStorage(RcAppBlobContainer blobContainer)
        {
            if (IsBlobContainerValid(blobContainer) == false)
                return false;
            
            var stream = new MemoryStream();

            try
            {
                // Any exception from serialization is swallowed and reported as a false result.
                _serializationService.Serialize(blobContainer.Blob, stream);
            }
            catch(Exception)
            {
                return false;
            }

            byte[] bytes;

            if (TryReadBytesFromStream(stream, out bytes) == false)
                return false;

            // The blob is written before the guid; the reader needs both keys, so a cache holding
            // only one of them is treated as absent.
            _storage.StoreString(BlobKey, Convert.ToBase64String(bytes));
            _storage.StoreString(GuidKey, Convert.ToBase64String(blobContainer.Guid.ToByteArray()));

            return true;
        }

        private static bool TryReadBytesFromStream(MemoryStream stream, out byte[] bytes)
        {
            // Rewinds so the whole stream is read wherever serialization left the position; the
            // result is false if Read returns fewer bytes than the stream length.
            stream.Position = 0;

            bytes = new byte[stream.Length];

            var bytesRead = stream.Read(bytes, 0, bytes.Length);

            return bytesRead == bytes.Length;
        }

        private bool TryReadBlobFromStorage(out RcAppBlobContainer blobContainer)
        {
            blobContainer = null;

            var guidString = _storage.RetrieveString(GuidKey);
            var blobString = _storage.RetrieveString(BlobKey);

            if (guidString == null || blobString == null)
            {
                return false;
            }

            byte[] guidBytes, blobBytes;

            try
            {
                guidBytes = Convert.FromBase64String(guidString);
                blobBytes = Convert.FromBase64String(blobString);
            }
            catch (FormatException)
            {
                return false;
            }

            try
            {
                // A guid array that is not 16 bytes long raises ArgumentException, which is caught
                // below; deserialization failures are logged as errors, and any other exception
                // propagates to the constructor.
                var guid = new Guid(guidBytes);
                var blob = _serializationService.Deserialize(new MemoryStream(blobBytes));
                
                blobContainer = new RcAppBlobContainer(guid, blob);
                
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (DeserializationException exception)
            {
                LogService.Log(this, LogSeverity.Error, "Unable to deserialized stored blob: {0}", exception);
                return false;
            }
        }

        #endregion

        public bool ShouldFittingDataBeUpdated(Guid newGuid)
        {
            // An empty container never matches, so any guid reports that an update is needed;
            // otherwise an update is needed only when the guids differ.
            return !_blobContainer.MatchesGuid(newGuid);
        }
    }
}
