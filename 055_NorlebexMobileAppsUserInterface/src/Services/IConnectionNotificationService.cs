/*
 * Declares a connection-state check and paired calls that pause and resume notifications.
 */
namespace Norlebex.MobileApps.UserInterface.Services
{
    public interface IConnectionNotificationService
    {
        void CheckConnectionState();

        void PauseAllNotifications();

        void ResumeAllNotifications();
    }
}
