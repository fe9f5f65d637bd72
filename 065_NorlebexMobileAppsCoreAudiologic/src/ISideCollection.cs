using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Core.Audiological.Shared.Common
{
    /// <summary>
    /// A structure holding a generic item for a set of sides. This can hold one item for the left and one item for the right side.
    /// Only sides can be used as keys for an item.
    /// </summary>
    public interface ISideCollection<T> :
        IEnumerable<T>,
        IEquatable<ISideCollection<T>>
    {
        /// <summary>
        /// Accepts only Left or Right; there is no slot for Both or NotSet.
        /// </summary>
        T this[Side side] { get; set; }
        T ItemLeft { get; set; }
        T ItemRight { get; set; }

        /// <summary>
        /// ItemChanging carries the item type, ItemChanged does not.
        /// </summary>
        event EventHandler<ItemChangedEventArgs> ItemChanged;

        event EventHandler<ItemChangingEventArgs<T>> ItemChanging;

        void Clear();

        void Set(ISideCollection<T> sideCollection);

        /// <summary>
        /// TNew must derive from T, so conversion only narrows the item type.
        /// </summary>
        ISideCollection<TNew> ConvertTo<TNew>() where TNew : T;

        Side GetItemSide(T item);

        void ForEach(Action<T> action);

        /// <summary>
        /// Exchanges the left and right items.
        /// </summary>
        void SwitchSides();
    }
}
