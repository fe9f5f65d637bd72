#region Using Directives

using Norlebex.MobileApps.UserInterface.Controls;

#endregion

namespace Norlebex.MobileApps.UserInterface.Utility
{
    /// <summary>
    /// The view factory creates views for a given view type.
    /// </summary>
    public interface IViewFactory
    {
        /// <summary>
        /// Creates the view container for the given view type.
        /// </summary>
        IViewContainer CreateView(ViewType viewType);
    }
}
