using System.Diagnostics.CodeAnalysis;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// Container of a platform specific view.
    /// </summary>
    public interface IViewContainer
    {
        /// <summary>
        /// Returns a platform specific view cast to type T.
        /// </summary>
        /// <returns>A view.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Type is dependent on view definition, cannot be directly specified by interface user")]
        T GetView<T>() where T: class;
    }

}
