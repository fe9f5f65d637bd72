/*
 * Names common short words, such as Ok, Yes and Back, as enum members, with Cancel as zero.
 */
namespace Norlebex.MobileApps.UserInterface.Localization
{
    public enum BasicWord
    {
        Cancel,
        Continue,
        Left,
        No,
        Ok,
        Retry,
        Right,
        Yes,
        Back,
        Done,
        Close,
        Begin,
        Next,
        Connect,
        Confirm,
        EnumOk,
        Undetermined,
        Proceed
    }
}
