/*
 * Writes a blob header to a stream and reads one back, as a pair of symmetric operations.
 */
using System.IO;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header
{
    public interface IRcAppBlobHeaderSerializer
    {
        #region Methods

        void SerializeHeader(Stream stream, IRcAppBlobHeader rcAppBlobHeader);

        IRcAppBlobHeader DeserializeHeader(Stream stream);

        #endregion
    }
}
