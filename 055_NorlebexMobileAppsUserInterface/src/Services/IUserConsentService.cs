using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Defines a service for collecting the consent from the user which is meant to be optional
    /// for the application but mandatory for the operating system.
    /// </summary>
    public interface IUserConsentService : ISettingsService<IUserConsentSettings>
    {
        /// <summary>
        /// Gets the <see cref="ICommand"/> to opt-out of analytics.
        /// </summary>
        ICommand OptOutFromAnalyticsCommand { get; }

        /// <summary>
        /// Gets the <see cref="ICommand"/> to opt-in on analytics.
        /// </summary>
        ICommand OptInToAnalyticsCommand { get; }

        /// <summary>
        /// Gets the <see cref="ICommand"/> to accept privacy policy.
        /// </summary>
        ICommand AcceptPrivacyPolicyCommand { get; }
    }
}
