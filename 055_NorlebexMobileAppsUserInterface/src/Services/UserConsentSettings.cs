/*
 * Holds the two consent values behind read-only properties; only Update changes them, notifying
 * per property through ChangeAndNotify and telling the caller whether anything changed.
 */
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class UserConsentSettings : ValidatableSettingsBase, IUserConsentSettings
    {
        private bool _optOut;
        private bool _hasUserAcceptedPrivacyPolicy;

        public UserConsentSettings(bool optOut, bool hasUserAcceptedPrivacyPolicy)
        {
            _optOut = optOut;
            _hasUserAcceptedPrivacyPolicy = hasUserAcceptedPrivacyPolicy;
            // Marked valid at construction, since both values are supplied by the caller.
            UpdateIsValid(true);
        }

        public bool OptOut
        {
            get { return _optOut; }
        }

        public bool HasUserAcceptedPrivacyPolicy
        {
            get { return _hasUserAcceptedPrivacyPolicy; }
        }

        public bool Update(bool optOut, bool hasUserAcceptedPrivacyPolicy)
        {
            var needsNotification = false;
            // Compound |= always evaluates ChangeAndNotify, so the second field is still assigned
            // after the first one changed.
            needsNotification |= ChangeAndNotify(ref _optOut, optOut, nameof(OptOut));
            needsNotification |= ChangeAndNotify(ref _hasUserAcceptedPrivacyPolicy, hasUserAcceptedPrivacyPolicy, nameof(HasUserAcceptedPrivacyPolicy));
            return needsNotification;
        }
    }
}
