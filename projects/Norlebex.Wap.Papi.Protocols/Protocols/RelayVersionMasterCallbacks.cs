/*
 * Stateless implementation of IRelayVersionMasterCallbacks; it has no fields and only an empty
 * constructor, so instances carry no per-instance data and construction has no side effects.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class RelayVersionMasterCallbacks : IRelayVersionMasterCallbacks
    {
        #region Constructors

        /// <summary>
        /// Default constructor for RelayVersionMasterCallbacks.
        /// </summary>
        public RelayVersionMasterCallbacks()
        {
        }

        #endregion // Constructors
    }
}
