/*
 * Reports a fixed application type through IApplicationInfo.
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
            get
            {
                // Hard-coded, not detected at runtime, so every caller sees iOS.
                return ApplicationTypeIdentifier.Ios; 
            }
        }
    }
}
