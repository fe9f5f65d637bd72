using Android.App;

namespace Norlebex.MobileApps.UserInterface.Controls.Windows
{
    /// <summary>
    /// Represents a activity dialog i.e. dialog that belongs to another activity.
    /// </summary>
    public interface IActivityDialog
    {
        #region Methods

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="activity">The activity.</param>
        void ShowDialog(Activity activity);

        #endregion Methods
    }
}
