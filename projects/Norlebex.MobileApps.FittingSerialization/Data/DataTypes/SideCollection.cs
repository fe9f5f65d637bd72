/*
 * Holds one value per side in a fixed two-slot array, slot 0 for Side.Left and slot 1 for every
 * other Side value. Values are reached through a Side indexer, ItemLeft and ItemRight shortcuts,
 * and enumeration in left-then-right order, and two collections compare equal slot by slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes
{
    public class SideCollection<T> : IEnumerable<T>, IEquatable<SideCollection<T>>
    {
        private readonly T[] _items = new T[2];

        public SideCollection()
        {
        }

        public SideCollection(T left, T right)
        {
            _items[0] = left;
            _items[1] = right;
        }

        public T this[Side side]
        {
            get
            {
                int sideIndex = GetSideIndex(side);
                return _items[sideIndex];
            }
            set
            {
                int sideIndex = GetSideIndex(side);
                // Writes only when the value differs: null to non-null, or a stored non-null that
                // does not Equals the new value; storing null over null or an equal value leaves
                // the slot untouched.
                if ((_items[sideIndex] == null && value != null) || (_items[sideIndex] != null && !_items[sideIndex].Equals(value)))
                {
                    _items[sideIndex] = value;
                }
            }
        }

        public T ItemLeft
        {
            get { return this[Side.Left]; }
            set { this[Side.Left] = value; }
        }

        public T ItemRight
        {
            get { return this[Side.Right]; }
            set { this[Side.Right] = value; }
        }

        /// <summary>
        /// Yields both slots, left first, including null or default entries, so foreach and ForEach
        /// always see exactly two items.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            yield return _items[0];
            yield return _items[1];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            yield return _items[0];
            yield return _items[1];
        }

        public void Clear()
        {
            this[Side.Left] = default(T);
            this[Side.Right] = default(T);
        }

        public void ForEach(Action<T> action)
        {
            foreach (var item in this)
            {
                action(item);
            }
        }

        // Sonar documents details on Equals override here: http://www.sonarqube.org/rule/csharpsquid%3AS1206/
        public bool Equals(SideCollection<T> other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            // Compares slot by slot with object.Equals, so two collections match when both left
            // values and both right values are equal or both null.
            return Equals(_items[0], other._items[0]) && Equals(_items[1], other._items[1]);
        }
        public override bool Equals(object other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other is SideCollection<T> && Equals(other as SideCollection<T>);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Any value other than Side.Left maps to the right slot, index 1.
        /// </summary>
        private static int GetSideIndex(Side side)
        {
            return side == Side.Left ? 0 : 1;
        }
    }
}
