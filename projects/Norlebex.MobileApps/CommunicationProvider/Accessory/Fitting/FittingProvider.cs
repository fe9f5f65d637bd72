/*
 * Keeps the current fitting blob in memory and mirrors it to key-value storage as two Base64
 * strings, one for the serialized blob and one for its Guid. The constructor reloads that pair, or
 * falls back to an empty container when either string is missing or unreadable. UpdateFittingData
 * swaps in a non-empty container, raises FittingUpdated, then writes it to storage.
 * ClearFittingData removes both keys and swaps in an empty container. The data getters call
 * EnsureBlobIsValid first and throw FittingProviderException while the container is empty, so
 * callers check HasFittingData before reading.
 */
using System;
using System.IO;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Infrastructure.Serialization;
using Norlebex.MobileApps.Infrastructure.Storage;
using Norlebex.MobileApps.FittingSerialization.Data.Exceptions;
using IBlob = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IRcAppBlob;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    public sealed class FittingProvider : IFittingProviderInternal, IFittingProvider
    {
        private readonly IStorageService _storage;
        private readonly ISerializationService _serializationService;
        /// <summary>
        /// Never null after construction: it holds either the reloaded container or a fresh empty
        /// one. Later changes go through the BlobContainer setter so that FittingUpdated is raised.
        /// </summary>
        private RcAppBlobContainer _blobContainer;

        /// <summary>
        /// Storage keys for the Base64 Guid and blob; both must be present for the constructor to
        /// reload anything.
        /// </summary>
        public const string GuidKey = "FittingProvider.GuidKey";
        public const string BlobKey = "FittingProvider.BlobKey";

        #region Constructor
        public FittingProvider(
            IStorageService storage,
            ISerializationService serializationService)
        {
            _storage = Guard.ArgumentNotNull(storage, "storage");
            _serializationService = Guard.ArgumentNotNull(serializationService, "serializationService");

            // Assigns the field directly through the out parameter, before any handler can
            // subscribe, so loading stored data raises no FittingUpdated event.
            if (!TryReadBlobFromStorage(out _blobContainer))
            {
                _blobContainer = new RcAppBlobContainer();
            }
        }
        #endregion

        #region IFittingProvider implementation
        public bool HasFittingData
        {
            get { return !this.BlobContainer.IsEmpty; }
        }

        private RcAppBlobContainer BlobContainer
        {
            get { return _blobContainer; }
            // ChangeAndNotify gets the field by ref and an event argument that is true when the
            // new container holds data and false after a clear.
            set { FittingUpdated.ChangeAndNotify(ref _blobContainer, value, this, new EventArgs<bool>(!value.IsEmpty)); }
        }

        public string FittingSoftwareName
        {
            get
            {
                this.EnsureBlobIsValid();
                return this.BlobContainer.Blob.FittingSoftwareName;
            }
        }

        public Version FittingSoftwareVersion
        {
            get
            {
                this.EnsureBlobIsValid();
                return this.BlobContainer.Blob.FittingSoftwareVersion;
            }
        }

        public DateTime Timestamp
        {
            get
            {
                this.EnsureBlobIsValid();
                return this.BlobContainer.Blob.Timestamp;
            }
        }

        public Version RcAppBlobVersion
        {
            get
            {
                this.EnsureBlobIsValid();
                return this.BlobContainer.Blob.RcAppBlobVersion;
            }
        }

        public Sides FittingSides
        {
            get
            {
                // With no data, EnsureBlobIsValid throws. A blob with neither side makes the
                // container throw. Both cases end in FittingProviderException rather than
                // Sides.None.
                if (this.HiFittingConfigurations[Side.LeftSide] != null && this.HiFittingConfigurations[Side.RightSide] != null)
                    return Sides.Both;
                else if (this.HiFittingConfigurations[Side.LeftSide] != null)
                    return Sides.Left;
                else if (this.HiFittingConfigurations[Side.RightSide] != null)
                    return Sides.Right;
                else
                    return Sides.None;
            }
        }

        public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get
            {
                this.EnsureBlobIsValid();
                return this.BlobContainer.HiFittingConfigurations;
            }
        }

        public IFittingConfiguration FittingConfiguration
        {
            get
            {
                this.EnsureBlobIsValid();
                return this.BlobContainer.FittingConfiguration;
            }
        }

        public event EventHandler<EventArgs<bool>> FittingUpdated;

        public void UpdateFittingData(RcAppBlobContainer blobContainer)
        {
            Guard.ArgumentNotNull(blobContainer, "blobContainer");

            // An empty container is ignored silently: no event is raised, nothing is written, and
            // the previous data stays.
            if (!this.IsBlobContainerValid(blobContainer))
            {
                return;
            }

            // The in-memory swap and the event come before the write, so subscribers see the new
            // data even if caching then fails. That failure is only logged, and the next start
            // reloads whatever storage held before.
            this.BlobContainer = blobContainer;

            if (!this.TryWriteBlobToStorage(blobContainer))
            {
                LogService.Log(this, LogSeverity.Error, "Failed to cache fitting blob information");
            }
        }

        public void ClearFittingData()
        {
            // The keys are removed before the swap, so a handler of the resulting event already
            // finds storage empty.
            _storage.Remove(BlobKey);
            _storage.Remove(GuidKey);
            this.BlobContainer = new RcAppBlobContainer();
        }

        public bool ShouldFittingDataBeUpdated(Guid newGuid)
        {
            // Reads the field rather than a checked property, so it never throws. An empty
            // container matches no Guid, so with no data this returns true.
            return !(_blobContainer.MatchesGuid(newGuid));
        }
        #endregion

        private void EnsureBlobIsValid()
        {
            if (!this.IsBlobContainerValid(this.BlobContainer))
            {
                throw new FittingProviderException("No fitting data available.");
            }
        }

        private bool IsBlobContainerValid(RcAppBlobContainer blobContainer)
        {
            return !blobContainer.IsEmpty;
        }

        private bool TryWriteBlobToStorage(RcAppBlobContainer blobContainer)
        {
            if (!IsBlobContainerValid(blobContainer))
            {
                return false;
            }

            var stream = new MemoryStream();
            // Any exception from serialization is swallowed and reported as false;
            // UpdateFittingData then logs one generic error.
            try
            {
                _serializationService.Serialize(blobContainer.Blob, stream);
            }
            catch (Exception)
            {
                return false;
            }

            byte[] buffer;
            if (!TryReadBytesFromStream(stream, out buffer))
            {
                return false;
            }

            // Base64 lets the binary blob and the 16 Guid bytes pass through StoreString as text.
            _storage.StoreString(BlobKey, Convert.ToBase64String(buffer));
            _storage.StoreString(GuidKey, Convert.ToBase64String(blobContainer.Guid.ToByteArray()));
            return true;
        }

        private static bool TryReadBytesFromStream(MemoryStream stream, out byte[] bytes)
        {
            // Rewinds first, because serializing leaves Position at the end and Read would
            // otherwise return zero bytes. For a 120-byte blob this allocates 120 bytes and
            // succeeds only if Read fills all 120.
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

            // Both keys must be present; either one alone counts as no stored data.
            if (guidString == null || blobString == null)
            {
                return false;
            }

            byte[] guidBytes;
            byte[] blobBytes;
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
                // new Guid(byte[]) throws ArgumentException unless the array is exactly 16 bytes.
                // That case is caught below and treated as no stored data, without logging.
                var guid = new Guid(guidBytes);
                var blob = _serializationService.Deserialize(new MemoryStream(blobBytes));
                blobContainer = new RcAppBlobContainer(guid, blob);
                return true;
            }
            catch (ArgumentException)
            {
            }
            catch (DeserializationException ex)
            {
                // Only a blob that fails to deserialize is logged, at Fatal severity; the
                // constructor still goes on with an empty container.
                LogService.Log(this, LogSeverity.Fatal, "Unable to deserialized stored blob: {0}", ex);
            }

            return false;
        }
    }
}
