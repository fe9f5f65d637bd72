/*
 * Lists the button layouts a message box dialog can show.
 */
namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    public enum MessageBoxButtons
    {
        Ok,
        OkCancel,
        RetryCancel,
        Cancel,
        ContinueRetryCancel,
        YesNo,
        YesNoCancel,
        RightLeft,
        RightLeftCancel,
        Custom,
        None,
        OkAndCancel = OkCancel,
        /// <summary>
        /// Both aliases carry the same value as Custom.
        /// </summary>
        CustomButton1 = Custom,
        CustomButton2 = Custom
    }
}
