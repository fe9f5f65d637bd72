/*
 * Declares one parameterless Initialize step for implementers to set themselves up.
 */
namespace Norlebex.MobileApps.AppService
{
    public interface ICommunicationCoordinator
    {
        void Initialize();
    }
}
