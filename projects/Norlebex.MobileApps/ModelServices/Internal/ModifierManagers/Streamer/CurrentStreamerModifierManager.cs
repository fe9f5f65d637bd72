/*
 * Tracks one TModifier on the current streamer, with no per-side split. The modifier is refreshed
 * whenever the streamer manager raises CurrentStreamerChanged. The modifier's update, availability
 * and error-state events are forwarded as parameterless events, with this manager as the sender.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.StreamerManagement;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer
{
    public sealed partial class CurrentStreamerModifierManager<TModifier> : IStreamerModifierManager<TModifier> where TModifier : class, IStreamerModifier
    {
        private readonly IStreamerManager _streamerManager;
        private TModifier _modifier;

        public CurrentStreamerModifierManager(IStreamerManager streamerManager)
        {
            _streamerManager = Guard.ArgumentNotNull(streamerManager, "streamerManager");
            // The subscription comes before the first refresh so a streamer change is not missed.
            // Through this handler the streamer manager holds a reference to this manager.
            _streamerManager.CurrentStreamerChanged += OnCurrentStreamerChanged;

            // Initial fill, so Modifier reflects the current streamer right after construction.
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

        private void OnModifierUpdated(object sender, System.EventArgs e)
        {
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }

        private void OnModifierIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            // The availability flag and the error state are dropped. Listeners read the new state
            // from Modifier.
            ModifierIsAvailableChanged.Notify(this, EventArgs.Empty);
        }

        private void OnModifierErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            ModifierErrorStateChanged.Notify(this, EventArgs.Empty);
        }
    }
}
