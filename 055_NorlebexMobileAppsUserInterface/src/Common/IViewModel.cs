/*
 * Lets a view model be started, stopped and asked whether it runs.
 */
#pragma warning disable 1591


namespace Norlebex.MobileApps.UserInterface.Common
{
    public interface IViewModel
    {
        void Start();

        void Stop();

        bool IsStarted { get; }
    }
}
