/*
 * Reports a fixed application type through IApplicationInfo; holds no state.
 */
namespace Norlebex.MobileApps.Infrastructure.Environment
{
    public sealed class ApplicationInfo : IApplicationInfo
    {
        public ApplicationInfo()
        {
        }

        public ApplicationTypeIdentifier ApplicationTypeIdentifier
        {
            // No backing field, so every read returns Dubai.
            get { return ApplicationTypeIdentifier.Dubai; }
        }
    }
}
