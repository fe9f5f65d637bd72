using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using MobileAppsVolumeDirection = Norlebex.MobileApps.Model.Common.VolumeDirection;
using WapLinkVolumeDirection = Norlebex.MobileApps.WapLinkPlus.Protocols.Common.VolumeDirection;


namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Extensions
{
    /// <summary>
    /// Provides extension methods for <see cref="Norlebex.MobileApps.Model.Common.VolumeDirection"/>.
    /// </summary>
    public static class VolumeDirectionExtensions
    {
        /// <summary>
        /// Extension method to convert type <see cref="Norlebex.MobileApps.Model.Common.VolumeDirection"/>  to <see cref="Norlebex.MobileApps.WapLinkPlus.Protocols.Common.VolumeDirection"/>.
        /// </summary>
        /// <param name="volumeDirection">The type to convert.</param>
        /// <returns>The converted type.</returns>
        public static WapLinkVolumeDirection ToWapLinkPlusVolumeDirection(this MobileAppsVolumeDirection volumeDirection)
        {
            // Only Up and Down are mapped; any other value, including an undefined cast integer,
            // throws rather than passing a value through.
            switch (volumeDirection)
            {
                case MobileAppsVolumeDirection.Up:
                    return WapLinkVolumeDirection.Up;
                case MobileAppsVolumeDirection.Down:
                    return WapLinkVolumeDirection.Down;
                default:
                    throw new System.ArgumentOutOfRangeException("volumeDirection");
            }
        }
    }
}
