/*
 * Describes a manager for a single streamer modifier, covariant in its type. Its events are named
 * for a change of modifier, an update, and changes of availability and error state.
 */
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using System;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer
{
    public interface IStreamerModifierManager<out TModifier> where TModifier : class, IStreamerModifier
    {
        TModifier Modifier { get; }

        event EventHandler ModifierChanged;
        event EventHandler ModifierUpdated;
        event EventHandler ModifierIsAvailableChanged;
        event EventHandler ModifierErrorStateChanged;
    }
}
