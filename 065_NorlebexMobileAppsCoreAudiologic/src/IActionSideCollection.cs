/*
 * Declares a Left/Right/Both side enum and an enumerable, equatable collection indexed by it, with
 * an item-changed event.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Core.Audiological.Shared.Common
{
    public enum ActionSide
    {
        Left = 0,
        Right = 1,
        Both = 2
    }
    public interface IActionSideCollection<T> : IEnumerable<T>, IEquatable<IActionSideCollection<T>>
    {

        T this[ActionSide side] { get; set; }

        event EventHandler<ActionSideEventArgs> ItemChanged;
    }
}
