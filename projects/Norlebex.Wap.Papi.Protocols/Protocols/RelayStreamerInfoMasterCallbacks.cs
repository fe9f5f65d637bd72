/*
 * Stateless implementation of IRelayStreamerInfoMasterCallbacks; it has no fields, and its only
 * declared member is an empty constructor.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayStreamerInfoMasterCallbacks : IRelayStreamerInfoMasterCallbacks
    {
        #region Constructors

        public RelayStreamerInfoMasterCallbacks()
        {
        }

        #endregion // Constructors
    }
}
