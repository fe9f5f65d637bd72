/*
 * Object-parameter form of CommandWrapper<T>, passing originalCommand straight to the base.
 */
namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public class CommandWrapper : CommandWrapper<object>
    {
        public CommandWrapper(ICommand<object> originalCommand)
            : base(originalCommand)
        {
        }
    }
}
