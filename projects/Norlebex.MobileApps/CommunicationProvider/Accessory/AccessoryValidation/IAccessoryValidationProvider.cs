/*
 * Decides from an RC app blob container whether the accessory is supported.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryValidation
{
    public interface IAccessoryValidationProvider
    {
        bool IsAccessorySupported(RcAppBlobContainer rcAppBlobContainer);
    }
}
