using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.Common.Modifiers
{
    /// <summary>
    /// A modifier adjusts one aspect of the device configuration through its relays.
    /// </summary>
    public interface IModifier : IDisposable
    {
        bool IsAvailable { get; }

        event EventHandler<EventArgs<bool>> IsAvailableChanged;

        ModifierErrorStates ErrorState { get; }

        event EventHandler<EventArgs<ModifierErrorStates>> ErrorStateChanged;

        event EventHandler ModifierUpdated;

        void ResetState();
    }
}
