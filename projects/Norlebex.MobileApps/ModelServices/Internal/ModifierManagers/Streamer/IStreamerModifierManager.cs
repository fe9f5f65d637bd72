using System;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer
{
    /// <summary>
    /// Manages a single instance of a streamer modifier of the currently active program.
    /// </summary>
    /// <typeparam name="TModifier">The type of the modifier.</typeparam>
    public interface IStreamerModifierManager<out TModifier> where TModifier : class, IStreamerModifier
    {
        /// <summary>
        /// Gets the managed modifier.
        /// </summary>
        TModifier Modifier
        {
            // Modifier of the current streamer; it may be replaced, and ModifierChanged reports
            // when that happens.
            get;
        }

        /// <summary>
        /// Occurs when a new modifier was added or an already added modifier was removed.
        /// </summary>
        event EventHandler ModifierChanged;

        /// <summary>
        /// Occurs when the value of the modifier was updated.
        /// </summary>
        event EventHandler ModifierUpdated;

        /// <summary>
        /// Occurs when the availability of the modifier changed.
        /// </summary>
        event EventHandler ModifierIsAvailableChanged;

        /// <summary>
        /// Occurs when the error state of the modifier changed.
        /// </summary>
        event EventHandler ModifierErrorStateChanged;
    }
}
