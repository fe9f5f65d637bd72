/*
 * Reads the fitting blob's GUID and contents from an accessory over a WAP connection and returns
 * them as result objects rather than raw bytes. Both reads go through the injected fitting blob
 * provider, and its RelayException is rethrown as RcAppBlobException. Transport errors therefore
 * surface as exceptions, while missing, malformed or version-mismatched data comes back as a
 * failure result. Fetching the blob takes two passes over the bytes: the serialization service
 * first rates their application compatibility, and that status decides whether deserialization is
 * tried and which failure type a failed attempt reports. The GUID lookup and the blob fetch are
 * independent calls; the caller passes in the GUID that is stored with the deserialized blob.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Exceptions;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.Infrastructure.Serialization;
using System;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    public sealed class RcAppBlobProvider : IRcAppBlobProvider
    {
        //////////////////////////////////////////////////////////////////////////

        private readonly IFittingBlobProvider _fittingBlobProvider;
        private readonly ISerializationService _serializationService;

        //////////////////////////////////////////////////////////////////////////

        public RcAppBlobProvider(IFittingBlobProvider fittingBlobProvider, ISerializationService serializationService)
        {
            _fittingBlobProvider = Guard.ArgumentNotNull(fittingBlobProvider, "FittingBlobProvider");
            _serializationService = Guard.ArgumentNotNull(serializationService, "serializationService");
        }

        /// <summary>
        /// Returns NotFitted when the accessory reports no usable GUID bytes. Otherwise it builds
        /// the Guid, which throws RcAppBlobException if the byte count is wrong.
        /// </summary>
        public async Task<IRcAppBlobResult<Guid>> GetRcAppBlobGuidAsync(IWapConnection connection)
        {
            Guard.ArgumentNotNull(connection, "connection");
            var blobGuidBytes = await GetGuidBytes(connection);
            if (!AreGuidBytesValid(blobGuidBytes))
            {
                return RcAppBlobResult<Guid>.CreateFailure(RcAppBlobFailure.NotFitted, "No Blob GUID returned");
            }
            // Null, empty or all-zero input never reaches this point, so CreateGuid only has to
            // cope with arrays of the wrong length.
            var rcAppBlobGuid = CreateGuid(blobGuidBytes);
            return RcAppBlobResult<Guid>.CreateSuccess(rcAppBlobGuid);
        }
        
        /// <summary>
        /// The guid argument is not checked against the accessory; it is only carried into the
        /// RcAppBlobContainer on success. A RelayException from the fetch becomes
        /// RcAppBlobException before the compatibility check runs.
        /// </summary>
        public async Task<IRcAppBlobResult<RcAppBlobContainer>> GetRcAppBlobAsync(IWapConnection connection, Guid guid)
        {
            Guard.ArgumentNotNull(connection, "connection");

            var rcAppBlobBytes = await GetRcAppBlobBytes(connection);

            IApplicationCompatibilityResult compatibilityResult;
            if (!TryCheckApplicationCompatibility(rcAppBlobBytes, out compatibilityResult))
            {
                return RcAppBlobResult<RcAppBlobContainer>.CreateFailure(
                    RcAppBlobFailure.InvalidBlob, "Returned fitting BLOB was malformed, deserialization failed");
            }

            // Statuses split three ways. Newer or mismatched blobs are refused without
            // deserializing. Compatible and migratable blobs are deserialized, and a malformed one
            // is reported as InvalidBlob. An older incompatible blob is still tried, but if it
            // fails, e.g. by throwing DeserializationException, the result is
            // ApplicationUpgradeRequired rather than InvalidBlob.
            switch (compatibilityResult.Status)
            {
                case ApplicationVersionCompatibilityStatus.CompatibleWarnNotMatching:
                case ApplicationVersionCompatibilityStatus.IncompatibleNewer:
                    return RcAppBlobResult<RcAppBlobContainer>.CreateFailure(
                        RcAppBlobFailure.ApplicationUpgradeRequired, "The application must be updated to read the fitting BLOB.");

                case ApplicationVersionCompatibilityStatus.Compatible:
                case ApplicationVersionCompatibilityStatus.Migration:
                case ApplicationVersionCompatibilityStatus.MigrationNotMatching:
                    return DeserializeRcAppBlob(
                        guid, rcAppBlobBytes, RcAppBlobFailure.InvalidBlob, "Returned fitting BLOB was malformed, deserialization failed");

                case ApplicationVersionCompatibilityStatus.IncompatibleOlder:
                    return DeserializeRcAppBlob(
                        guid, rcAppBlobBytes, RcAppBlobFailure.ApplicationUpgradeRequired, "The application must be updated to read the fitting BLOB.");

                // Any status value without a case above throws instead of returning a result.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only RelayException is translated; any other exception from the provider propagates
        /// unchanged.
        /// </summary>
        private async Task<byte[]> GetGuidBytes(IWapConnection connection)
        {
            byte[] fittingBlobInfo;
            try
            {
                fittingBlobInfo = await _fittingBlobProvider.GetFittingBlobInfoAsync(connection.WapLinkPlusMaster);
            }
            catch (RelayException e)
            {
                throw new RcAppBlobException("Failed to retrieve fitting blob GUID from accessory", e);
            }

            return fittingBlobInfo;
        }

        private async Task<byte[]> GetRcAppBlobBytes(IWapConnection connection)
        {
            byte[] fittingBlob;
            try
            {
                fittingBlob = await _fittingBlobProvider.GetFittingBlobAsync(connection.WapLinkPlusMaster);
            }
            catch (RelayException e)
            {
                throw new RcAppBlobException("Failed to retrieve fitting blob from accessory", e);
            }

            return fittingBlob;
        }

        private static bool AreGuidBytesValid(System.Collections.Generic.IEnumerable<byte> guidBytes)
        {
            // Enumerable.All returns true for an empty sequence, so an empty array fails this
            // check just as an all-zero one does. For example, 16 zero bytes give false, while 16
            // bytes with one nonzero byte give true.
            return guidBytes != null && !guidBytes.All(b => b == 0);
        }

        private Guid CreateGuid(byte[] guidBytes)
        {
            try
            {
                // The Guid constructor needs exactly 16 bytes. An 8-byte array, for example,
                // throws ArgumentException, which is rethrown as RcAppBlobException with the
                // original as the inner exception.
                return new Guid(guidBytes);
            }
            catch (ArgumentException e)
            {
                throw new RcAppBlobException("Returned fitting blob GUID was malformed", e);
            }
        }

        /// <summary>
        /// Returns false only on DeserializationException. In that case compatibilityResult stays
        /// null, so the caller must not read it.
        /// </summary>
        private bool TryCheckApplicationCompatibility(byte[] rcAppBlobBytes, out IApplicationCompatibilityResult compatibilityResult)
        {
            compatibilityResult = null;

            // This method and DeserializeRcAppBlob each open their own MemoryStream over the
            // bytes. Reading the compatibility header therefore never leaves the later
            // deserialization starting partway through the blob.
            using (var stream = new MemoryStream(rcAppBlobBytes))
            {
                try
                {
                    compatibilityResult = _serializationService.CheckApplicationCompatibility(stream);
                    return true;
                }
                catch (DeserializationException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// failureType and failureMessage let the caller choose how a DeserializationException is
        /// reported, because the same malformed bytes mean different things under different
        /// compatibility statuses.
        /// </summary>
        private RcAppBlobResult<RcAppBlobContainer> DeserializeRcAppBlob(Guid guid, byte[] rcAppBlobBytes, RcAppBlobFailure failureType, string failureMessage)
        {
            using (var stream = new MemoryStream(rcAppBlobBytes))
            {
                try
                {
                    var rcAppBlob = _serializationService.Deserialize(stream);
                    var rcAppBlobContainer = new RcAppBlobContainer(guid, rcAppBlob);
                    return RcAppBlobResult<RcAppBlobContainer>.CreateSuccess(rcAppBlobContainer);
                }
                catch (DeserializationException)
                {
                    return RcAppBlobResult<RcAppBlobContainer>.CreateFailure(failureType, failureMessage);
                }
            }
        }
    }
}
