/*
 * Exception for a requested resource that cannot be found; it takes only a message.
 */
using System;

namespace Norlebex.MobileApps.Infrastructure.Resources
{
    public sealed class ResourceNotFoundException : Exception
    {
        public ResourceNotFoundException(string message)
            : base(message)
        {
        }
    }
}
