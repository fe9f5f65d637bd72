using System;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    /// Service provider for strongly typed event handling.
    /// </summary>
    public interface IEventHandlerFactory
    {
        /// <summary>
        /// Creates a delegate from an action.
        /// </summary>
        /// <typeparam name="TDelegate">The type of the event delegate.</typeparam>
        /// <typeparam name="TEventArgs">The type of the event arguments.</typeparam>
        /// <param name="action">The action to provide the delegate with.</param>
        /// <returns>A delegate of the specified type.</returns>
        TDelegate CreateHandlerFromAction<TDelegate, TEventArgs>(Action<object, TEventArgs> action) where TEventArgs : EventArgs;
    }
}
