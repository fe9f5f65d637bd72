/*
 * Acts as a null object for resizable image containers: every image request returns null whatever
 * size is asked for, and conversion yields the plain null image container.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// An implementation of IResizableImageContainer using the null pattern.
    /// Access it via its Instance Singleton.
    /// </summary>
    public sealed class NullResizableImageContainer : IResizableImageContainer
    {
        private NullResizableImageContainer()
        { }

        /// <summary>
        /// Created once when the type initializes; the private constructor leaves Instance as the
        /// only way to obtain one.
        /// </summary>
        private static readonly IResizableImageContainer InstanceBackingValue = new NullResizableImageContainer(); 
        
        public static IResizableImageContainer Instance
        {
            get { return InstanceBackingValue; }
        }

        public T GetImage<T>(int desiredWidth, int desiredHeight) where T : class
        {
            return null;
        }

        public IImageContainer AsImageContainer()
        {
            return NullImageContainer.Instance;
        }
    }
}
