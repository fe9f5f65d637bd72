/*
 * Lists the view kinds a view factory can create; only UserConsent.
 */
#region Using Directives


#endregion

namespace Norlebex.MobileApps.UserInterface.Utility
{
    public enum ViewType
    {
        UserConsent
    };
}
