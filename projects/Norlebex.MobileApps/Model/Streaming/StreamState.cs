/*
 * Stream states numbered 0 to 4, where each later name aliases an earlier value, and both Paired
 * and Activated equal Active (4).
 */
namespace Norlebex.MobileApps.Model.Streaming
{
    public enum StreamState
    {
        Unknown,
        Absent,
        Available,
        Ringing,
        Active,
        NotAvailable = Absent,
        PairingWithHandsFreeProfile = Available,
        HandsFreeProfileConnected = Ringing,
        Paired = Active,
        Activated = Active
    }
}
