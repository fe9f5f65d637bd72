namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews
{
    /// <summary>
    /// Contract under which a program view model is exported.
    /// </summary>
    public interface IProgramViewModel
    {
    }
}
