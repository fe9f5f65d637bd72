namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// An implementation of IImageContainer using the null pattern.
    /// Access it via its Instance Singleton.
    /// </summary>
    public sealed class NullImageContainer : IImageContainer
    {
        private NullImageContainer()
        { }

        /// <summary>
        /// Created once when the type initialises; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly IImageContainer InstanceBackingValue = new NullImageContainer(); 
        
        public static IImageContainer Instance
        {
            get { return InstanceBackingValue; }
        }

        /// <summary>
        /// Always returns null for any image type; callers must handle a null image.
        /// </summary>
        public T GetImage<T>() where T : class
        {
            return null;
        }
    }
}
