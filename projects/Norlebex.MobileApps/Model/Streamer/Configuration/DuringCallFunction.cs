/*
 * In-call functions, where Transfer equals TransferCall (2), Hold equals HoldCall (3) and
 * AnswerOrEndCall equals None (1).
 */
namespace Norlebex.MobileApps.Model.Streamer.Configuration
{
    public enum DuringCallFunction
    {
        Unknown,
        None,
        TransferCall,
        HoldCall,
        Hold = HoldCall,
        Transfer = TransferCall,
        AnswerOrEndCall = None
    }
}
