using System;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// Implementation of the format that is used for "SequenceId".
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is thread safe.
    /// </para>
    /// </remarks>
    public class IdGenerator : IIdGenerator
    {
        /// <summary>
        /// Creates an instance with a random initial value.
        /// </summary>
        /// <returns>The created instance.</returns>
        public static IdGenerator CreateWithRandomInitialValue()
        {
            var r = new Random();
            // The upper bound is exclusive, so Next(65536) can return every ushort value, 0
            // through 65535.
            return new IdGenerator((ushort)r.Next(ushort.MaxValue + 1));
        }


        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="initialValue">Initial sequence ID.</param>
        public IdGenerator(ushort initialValue = 100)
        {
            _next = initialValue;
        }


        /// <remarks>
        /// <para>
        /// Thread safe.
        /// </para>
        /// </remarks>
        /// <inheritdoc/>
        public ushort Next()
        {
            lock (_syncRoot)
            {
                // The current value is returned and then advanced; the ushort wraps after 65535 to
                // 0, so IDs repeat after 65536 calls.
                var next = _next;
                ++_next;
                return next;
            }
        }


        ushort _next;
        readonly object _syncRoot = new object();
    }
}
