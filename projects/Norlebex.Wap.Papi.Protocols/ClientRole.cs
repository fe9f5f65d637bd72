namespace Norlebex.Wap.Papi
{
    /// <summary>
    /// The Role played by the client during a WAP link's lifespan.
    /// </summary>
    public enum ClientRole
    {
        /// <summary>
        /// Master.
        /// </summary>
        Master,
        /// <summary>
        /// Slave.
        /// </summary>
        Slave
    }
}
