/*
 * Reads a fitting blob's identifier and the blob itself from an accessory and turns them into
 * result objects instead of raw bytes. Both reads go through the fitting blob provider on the
 * connection's WapLinkPlusMaster, and relay errors are rethrown as RcAppBlobException. The
 * identifier path treats null, empty or all-zero bytes as "not fitted" before building a Guid. The
 * blob path first asks the serialization service for a compatibility status, then, depending on
 * that status, deserializes the same bytes and pairs the result with the caller's guid.
 * Deserialization errors become failure results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Exceptions;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
using Norlebex.MobileApps.Infrastructure.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
  /// <summary>
  /// Implementation of <see cref="IRcAppBlobProvider"/> that reads the fitting blob from an accessory.
  /// </summary>
  public sealed class RcAppBlobProvider : IRcAppBlobProvider
  {
    /// <summary>
    /// Source of both the blob-info bytes and the blob bytes; every call passes the connection's
    /// WapLinkPlusMaster.
    /// </summary>
    private readonly IFittingBlobProvider _fittingBlobProvider;
    /// <summary>
    /// Used twice per blob read: once for the compatibility check and once to deserialize, each on
    /// its own MemoryStream.
    /// </summary>
    private readonly ISerializationService _serializationService;

    /// <summary>
    /// Initializes a new instance of the <see cref="RcAppBlobProvider"/> class.
    /// </summary>
    /// <param name="fittingBlobProvider">The fitting blob provider.</param>
    /// <param name="serializationService">The serialization service.</param>
    public RcAppBlobProvider(IFittingBlobProvider fittingBlobProvider, ISerializationService serializationService)
    {
      _fittingBlobProvider = Guard.ArgumentNotNull(fittingBlobProvider, "FittingBlobProvider");
      _serializationService = Guard.ArgumentNotNull(serializationService, "serializationService");
    }

    /// <summary>
    /// A missing GUID yields a NotFitted failure result, while relay errors and a GUID of the wrong
    /// length throw RcAppBlobException.
    /// </summary>
    public async Task<IRcAppBlobResult<Guid>> GetRcAppBlobGuidAsync(IWapConnection connection)
    {
      Guard.ArgumentNotNull(connection, "connection");

      byte[] guidBytes = await GetGuidBytes(connection);

      // An empty array also counts as invalid, because All returns true when there are no
      // elements.
      if (!AreGuidBytesValid(guidBytes))
      {
        return RcAppBlobResult<Guid>.CreateFailure(RcAppBlobFailure.NotFitted, "No Blob GUID returned");
      }

      Guid guid = CreateGuid(guidBytes);

      return RcAppBlobResult<Guid>.CreateSuccess(guid);
    }

    /// <summary>
    /// Returns the fitting blob <see cref="RcAppBlobContainer.Blob"/> for a given guid. <see cref="RcAppBlobContainer.Guid"/>
    /// will be equal to the passed guid.
    /// </summary>
    /// <param name="connection">The connection.</param>
    /// <param name="guid">The guid.</param>
    public async Task<IRcAppBlobResult<RcAppBlobContainer>> GetRcAppBlobAsync(IWapConnection connection, Guid guid)
    {
      Guard.ArgumentNotNull(connection, "connection");

      byte[] rcAppBlobBytes = await GetRcAppBlobBytes(connection);

      IApplicationCompatibilityResult compatibilityResult;

      // Only a DeserializationException during the check leads here, so the blob is reported as
      // malformed before any status is looked at.
      if (!TryCheckApplicationCompatibility(rcAppBlobBytes, out compatibilityResult))
      {
        return RcAppBlobResult<RcAppBlobContainer>.CreateFailure(RcAppBlobFailure.InvalidBlob,
          "Returned fitting BLOB was malformed, deserialization failed");
      }

      // Upgrade-required and missing version fail without trying to deserialize. Missing info still
      // tries, but a failure there is reported as needing an app upgrade instead of as a malformed blob.
      switch (compatibilityResult.Status)
      {
        case ApplicationVersionCompatibilityStatus.ApplicationUpgradeRequired:
        case ApplicationVersionCompatibilityStatus.SerializedVersionForApplicationMissing:
          return RcAppBlobResult<RcAppBlobContainer>.CreateFailure(RcAppBlobFailure.ApplicationUpgradeRequired,
            "The application must be updated to read the fitting BLOB.");

        case ApplicationVersionCompatibilityStatus.Compatible:
        case ApplicationVersionCompatibilityStatus.CompatibleDataSchemaChange:
        case ApplicationVersionCompatibilityStatus.PotentiallyCompatibleDataSchemaChange:
          return DeserializeRcAppBlob(guid, rcAppBlobBytes, RcAppBlobFailure.InvalidBlob,
            "Returned fitting BLOB was malformed, deserialization failed");

        case ApplicationVersionCompatibilityStatus.SerializedApplicationCompatibilityInfoMissing:
          return DeserializeRcAppBlob(guid, rcAppBlobBytes, RcAppBlobFailure.ApplicationUpgradeRequired,
            "The application must be updated to read the fitting BLOB.");

        // Any status not listed above throws, so a new compatibility status needs its own case
        // here before this method can handle it.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private async Task<byte[]> GetGuidBytes(IWapConnection connection)
    {
      byte[] guidBytes;

      try
      {
        // Only RelayException is wrapped; any other exception from the provider passes through
        // unchanged.
        guidBytes = await _fittingBlobProvider.GetFittingBlobInfoAsync(connection.WapLinkPlusMaster);
      }
      catch (RelayException e)
      {
        throw new RcAppBlobException("Failed to retrieve fitting blob GUID from accessory", e);
      }

      return guidBytes;
    }

    private async Task<byte[]> GetRcAppBlobBytes(IWapConnection connection)
    {
      byte[] guidBytes;

      try
      {
        // The returned bytes are the serialized blob, not a GUID, whatever the local variable is
        // called.
        guidBytes = await _fittingBlobProvider.GetFittingBlobAsync(connection.WapLinkPlusMaster);
      }
      catch (RelayException e)
      {
        throw new RcAppBlobException("Failed to retrieve fitting blob from accessory", e);
      }

      return guidBytes;
    }

    private static bool AreGuidBytesValid(IEnumerable<byte> guidBytes)
    {
      return guidBytes != null && !guidBytes.All(b => b == 0);
    }

    private Guid CreateGuid(byte[] guidBytes)
    {
      try
      {
        // The Guid byte-array constructor needs exactly 16 bytes; any other length raises
        // ArgumentException, which is rethrown as RcAppBlobException so callers handle one error
        // type.
        return new Guid(guidBytes);
      }
      catch (ArgumentException e)
      {
        throw new RcAppBlobException("Returned fitting blob GUID was malformed", e);
      }
    }

    private bool TryCheckApplicationCompatibility(byte[] rcAppBlobBytes, out IApplicationCompatibilityResult compatibilityResult)
    {
      // Set before the try because an out parameter must be assigned on every path, including the
      // false return.
      compatibilityResult = null;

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
    /// failureType and failureMessage let the caller decide how a DeserializationException is
    /// reported: InvalidBlob for blobs judged compatible, ApplicationUpgradeRequired when
    /// compatibility info was missing. Other exceptions propagate.
    /// </summary>
    private RcAppBlobResult<RcAppBlobContainer> DeserializeRcAppBlob(Guid guid, byte[] rcAppBlobBytes, RcAppBlobFailure failureType, string failureMessage)
    {
      // A fresh stream is opened because the one used for the compatibility check was disposed by
      // its using block.
      using (var stream = new MemoryStream(rcAppBlobBytes))
      {
        try
        {
          IRcAppBlob blob = _serializationService.Deserialize(stream);
          // The guid comes from the caller and is stored as given; it is not compared with
          // anything read from the blob.
          var container = new RcAppBlobContainer(guid, blob);

          return RcAppBlobResult<RcAppBlobContainer>.CreateSuccess(container);
        }
        catch (DeserializationException)
        {
          return RcAppBlobResult<RcAppBlobContainer>.CreateFailure(failureType, failureMessage);
        }
      }
    }
  }
}
