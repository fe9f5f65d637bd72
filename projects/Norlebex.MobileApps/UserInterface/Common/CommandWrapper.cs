namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Generic command wrapper that wraps original command with no generic constraints.
    /// </summary>
    public class CommandWrapper : CommandWrapper<object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandWrapper{T}" /> class.
        /// </summary>
        /// <param name="originalCommand">The original command.</param>
        public CommandWrapper(ICommand<object> originalCommand) : base(originalCommand)
        {
        }
    }
}
