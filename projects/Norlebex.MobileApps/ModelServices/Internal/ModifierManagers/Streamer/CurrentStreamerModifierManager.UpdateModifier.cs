/*
 * Swaps the cached TModifier for the one the current streamer provides now, moves the three event
 * subscriptions to it and raises ModifierChanged. A null modifier leaves nothing subscribed.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer
{
    public sealed partial class CurrentStreamerModifierManager<TModifier> where TModifier : class, IStreamerModifier
    {
        private void UpdateModifier()
        {
            var modifier = _streamerManager.CurrentStreamer.GetModifier<TModifier>();
            // The same instance means nothing to move and no ModifierChanged event.
            if (ReferenceEquals(_modifier, modifier))
            {
                return;
            }

            if (_modifier != null)
            {
                _modifier.ModifierUpdated -= OnModifierUpdated;
                _modifier.IsAvailableChanged -= OnModifierIsAvailableChanged;
                _modifier.ErrorStateChanged -= OnModifierErrorStateChanged;
            }

            _modifier = modifier;

            if (_modifier != null)
            {
                _modifier.ModifierUpdated += OnModifierUpdated;
                _modifier.IsAvailableChanged += OnModifierIsAvailableChanged;
                _modifier.ErrorStateChanged += OnModifierErrorStateChanged;
            }

            // Raised for every replacement, including a change to or from null.
            ModifierChanged.Notify(this, EventArgs.Empty);
        }
    }
}
