namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// It provides interface of the basic functions that every View Model should implement.
    /// </summary>
    public interface IViewModel
    {
        /// <summary>
        /// Start and Stop are expected to be called in pairs.
        /// </summary>
        void Start();
        void Stop();
        
        bool IsStarted { get; }
    }
}
