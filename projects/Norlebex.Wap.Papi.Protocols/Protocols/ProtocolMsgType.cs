namespace Norlebex.Wap.Papi.Protocols
{
    /// <summary>
    /// Message ids of the RelayHiAbstraction protocol.
    /// </summary>
    public enum ProtocolMsgType : byte
    {
        RelayHiAbstraction_GetObjectsReq = 0x01,
        RelayHiAbstraction_GetObjectsRsp = 0x02,
    }
}
