namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Defines the translation keys that have to be overridden for the DialogBuilderTranslationManager.
    /// </summary>
    public enum NewFeaturesDialogTranslationKeys
    {
        /// <summary>
        /// New features dialog title key
        /// </summary>
        Title,

        /// <summary>
        /// New features dialog message key
        /// </summary>
        Message
    }
}
