using System;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Thrown by <see cref="Guard"/> when an asserted condition is false.
    /// </summary>
    public sealed class AssertionException : Exception
    {
        public AssertionException()
            : base("Assertion failed.")
        {
        }
    }
}
