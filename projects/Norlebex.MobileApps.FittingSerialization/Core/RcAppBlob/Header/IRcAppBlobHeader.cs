/*
 * Read-only pair of versions carried at the start of a serialized blob: the serialization scheme
 * and the fitting serialization.
 */
using System;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header
{
    public interface IRcAppBlobHeader
    {
        Version SerializationVersion { get; }

        Version FittingSerializationVersion { get; }
    }
}
