using System.Collections.Generic;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    internal static class CallbacksPoolExtensions
    {
        /// <summary>
        /// Copies a callbacks pool under the lock its Register, Unregister and TearDown take, so a
        /// concurrent change cannot tear the copy.
        /// </summary>
        public static T[] ToArrayLocked<T>(this List<T> pool)
        {
            lock (pool)
            {
                return pool.ToArray();
            }
        }
    }
}
