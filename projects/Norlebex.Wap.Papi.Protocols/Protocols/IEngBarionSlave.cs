/*
 * Replies to a simulated button press with the sequence id and an execute result only.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBarionSlave : IProtocolCtrl
    {
        #region Messages
        void SendSimulateButtonPressRsp(UInt16 sequenceId, EngBarion.ExecuteResult executeResult);
        #endregion
    }
}
