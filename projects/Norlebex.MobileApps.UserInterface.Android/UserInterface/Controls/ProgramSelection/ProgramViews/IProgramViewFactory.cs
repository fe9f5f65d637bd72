using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Android.App;

namespace Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews
{
    /// <summary>
    /// Factory used to create program views.
    /// </summary>
    public interface IProgramViewFactory
    {
        #region Methods

        /// <summary>
        /// Creates a toggle program view with a specified program descriptor to display.
        /// </summary>
        /// <param name="programDescriptor">The program descriptor.</param>
        /// <param name="parentActivity">The parent activity.</param>
        /// <returns>
        /// The toggle program view.
        /// </returns>
        ProgramViewBase<IToggleProgramDescriptor> CreateToggleProgramView(Activity parentActivity, IToggleProgramDescriptor programDescriptor);

        /// <summary>
        /// Creates a streaming program view with a specified program descriptor to display.
        /// </summary>
        /// <returns>
        /// The streaming program view.
        /// </returns>
        /// <param name="programDescriptor">The program descriptor.</param>
        ProgramViewBase<IStreamingProgramDescriptor> CreateStreamingProgramView(Activity parentActivity, IStreamingProgramDescriptor programDescriptor);

        #endregion Methods
    }
}
