/*
 * Follows the TModifier modifier of the current streamer. The constructor subscribes to
 * CurrentStreamerChanged and loads the modifier once, and each streamer change calls
 * UpdateModifier again. The modifier's own events are re-raised here with EventArgs.Empty, so
 * listeners read the new state from Modifier.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.StreamerManagement;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer
{
    public sealed partial class CurrentStreamerModifierManager<TModifier> : IStreamerModifierManager<TModifier>
        where TModifier : class, IStreamerModifier
    {
        private readonly IStreamerManager _streamerManager;
        private TModifier _modifier;

        public CurrentStreamerModifierManager(IStreamerManager streamerManager)
        {
            _streamerManager = Core.Guard.ArgumentNotNull(streamerManager, "streamerManager");
            // Subscribed before the first UpdateModifier so that a streamer change right after
            // construction is still handled.
            _streamerManager.CurrentStreamerChanged += OnCurrentStreamerChanged;
            UpdateModifier();
        }

        public TModifier Modifier
        {
            get { return _modifier; }
        }

        public event EventHandler ModifierChanged;

        public event EventHandler ModifierUpdated;

        public event EventHandler ModifierIsAvailableChanged;

        public event EventHandler ModifierErrorStateChanged;

        private void OnCurrentStreamerChanged(object sender, EventArgs<IStreamer> e)
        {
            UpdateModifier();
        }

        private void OnModifierUpdated(object sender, EventArgs e)
        {
            // The manager becomes the sender, so listeners do not see which modifier instance
            // raised the event.
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }

        private void OnModifierIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            // The bool availability in e is dropped; only the fact that it changed is forwarded.
            ModifierIsAvailableChanged.Notify(this, EventArgs.Empty);
        }

        private void OnModifierErrorStateChanged(object sender, EventArgs<Model.Common.Modifiers.ModifierErrorStates> e)
        {
            // The new ModifierErrorStates in e is not passed on; readers query Modifier for it.
            ModifierErrorStateChanged.Notify(this, EventArgs.Empty);
        }
    }
}
