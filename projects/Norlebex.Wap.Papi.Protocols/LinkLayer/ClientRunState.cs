/*
 * Lists the four run states a link-layer client can be set to.
 */
namespace Norlebex.Wap.Papi.LinkLayer
{
    public enum ClientRunState
    {
        NotRunning,
        TryRun,
        Running,
        ShuttingDown
    }
}
