namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    /// <summary>
    /// When a program modifier is reset: AlwaysFullReset modifiers are reset on every program
    /// change, AllowKeep modifiers keep their state when the program is returned to.
    /// </summary>
    public enum ProgramModifierResetMode
    {
        AlwaysFullReset,
        AllowKeep,
        Soft = AlwaysFullReset,
        HardAndSoft = AlwaysFullReset,
        CrossProgram = AlwaysFullReset,
        Hard = AllowKeep,
        CurrentProgram = AllowKeep
    }
}
