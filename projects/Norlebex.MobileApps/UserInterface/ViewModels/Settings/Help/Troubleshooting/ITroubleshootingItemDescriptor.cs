/*
 * Declares getters for the four translation keys describing one troubleshooting problem and its
 * solution.
 */
namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting
{
    public interface ITroubleshootingItemDescriptor
    {
        string GetProblemTitleKey();
        string GetProblemDescriptionKey();
        string GetSolutionTitleKey();
        string GetSolutionDescriptionKey();
    }
}
