/*
 * Writes an RcAppBlob to a stream and reads one back, and checks the content of a memory stream
 * for application compatibility.
 */
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.Infrastructure.Serialization
{
    public interface ISerializationService
    {
        void Serialize(IRcAppBlob rcAppBlob, Stream stream);

        IRcAppBlob Deserialize(Stream stream);

        IApplicationCompatibilityResult CheckApplicationCompatibility(MemoryStream memoryStream);
    }
}
