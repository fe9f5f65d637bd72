using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Name and icon of the program that is active now (toggle before streaming).
    /// </summary>
    public interface IActiveProgramService : ISettingsService<IActiveProgramSettings>
    {
    }
}
