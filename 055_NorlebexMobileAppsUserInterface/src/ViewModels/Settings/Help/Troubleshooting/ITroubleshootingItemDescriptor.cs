namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting
{
    /// <summary>
    /// Describes a Troubleshooting item using translation keys
    /// </summary>
    public interface ITroubleshootingItemDescriptor
    {
        /// <summary>
        /// Gets translation key containing a problem title
        /// </summary>
        /// <returns>translation key</returns>
        string GetProblemTitleKey();

        /// <summary>
        /// Gets translation key containing a description
        /// </summary>
        /// <returns>translation key</returns>
        string GetProblemDescriptionKey();

        /// <summary>
        /// Gets translation key containing a solution title
        /// </summary>
        /// <returns>translation key</returns>
        string GetSolutionTitleKey();

        /// <summary>
        /// Gets translation key containing a solution description
        /// </summary>
        /// <returns>translation key</returns>
        string GetSolutionDescriptionKey();
    }
}
