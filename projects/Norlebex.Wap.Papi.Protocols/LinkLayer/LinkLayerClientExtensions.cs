namespace Norlebex.Wap.Papi.LinkLayer
{
    public static class LinkLayerClientExtensions
    {
        /// <summary>
        /// Sets a run state without a link: link ID and message size 0.
        /// </summary>
        public static void SetRunState(this ILinkLayerClient client, ClientRunState runState)
        {
            Guard.ArgumentNotNull(client, "client");
            client.SetRunState(runState, 0, 0);
        }
    }
}
