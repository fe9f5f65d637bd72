/*
 * Exposes read-only flags for analytics opt-out and privacy-policy acceptance, and raises
 * property-change notifications.
 */
using System.ComponentModel;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public interface IUserConsentSettings : INotifyPropertyChanged
    {
        // Properties
        bool OptOut { get; }

        bool HasUserAcceptedPrivacyPolicy { get; }
    }
}
