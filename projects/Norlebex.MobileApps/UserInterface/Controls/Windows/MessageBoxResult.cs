/*
 * Lists the results a closed message box dialog reports, None being the default zero value.
 */
namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public enum MessageBoxResult
    {
        None,
        Ok,
        Cancel,
        Yes,
        No,
        Retry,
        Continue,
        Left,
        Right,
        Button1,
        Button2,
        Button3,
        /// <summary>
        /// These aliases share the values of Button1 to Button3.
        /// </summary>
        Custom1 = Button1,
        Custom2 = Button2,
        Custom3 = Button3,
        CustomButton2 = Button2
    }
}
