using System;
using System.Collections;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Generic read-only collection of items where items are associated with a single side.
	/// </summary>
	/// <typeparam name="T">Type of the items to store.</typeparam>
	public interface IReadOnlySideCollection<T> : IEnumerable<KeyValuePair<Side, T>>, IEquatable<IReadOnlySideCollection<T>>
	{
		/// <summary>
		/// An indexed property to get an item at a given side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		T this[Side side] { get; }
	}

	/// <summary>
	/// An implementation of <see cref="IReadOnlySideCollection{T}" /> .
	/// </summary>
	/// <typeparam name="T">Type of the items to store.</typeparam>
	public class ReadOnlySideCollection<T> : IReadOnlySideCollection<T>
	{
		/// <summary>
		/// This is fixed at two slots: Left at index 0 and Right at index 1, matching the Side
		/// values.
		/// </summary>
		private readonly T[] _items;

		/// <summary>
		/// Constructs a <see cref="ReadOnlySideCollection{T}" />.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		public ReadOnlySideCollection(T left, T right)
		{
			// The items are set only here and cannot be replaced afterwards; mutable T items can
			// still change inside.
			_items = new[] {left, right};
		}

		/// <summary>
		/// An indexed property that gets items at respective side index from the collection.
		/// </summary>
		/// <param name="side">The side to read from the collection.</param>
		public T this[Side side]
		{
			get { return _items[GetSideIndex(side)]; }
		}

		/// <inheritdoc />
		public bool Equals(IReadOnlySideCollection<T> other)
		{
			if (ReferenceEquals(null, other))
				return false;

			// The static object.Equals treats two null slots as equal.
			return Equals(this[Side.Left], other[Side.Left]) && Equals(this[Side.Right], other[Side.Right]);
		}

		/// <inheritdoc />
		public override bool Equals(object other)
		{
			if (ReferenceEquals(null, other))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// A non-IReadOnlySideCollection<T> argument becomes null and compares unequal.
			return Equals(other as IReadOnlySideCollection<T>);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var left = this[Side.Left];
				var right = this[Side.Right];
				return ((left == null ? 0 : left.GetHashCode()) * 397) ^ (right == null ? 0 : right.GetHashCode());
			}
		}

		/// <summary>
		/// Returns an enumerator to enumerate through the side and item pairs.
		/// </summary>
		IEnumerator<KeyValuePair<Side, T>> IEnumerable<KeyValuePair<Side, T>>.GetEnumerator()
		{
			// The (int) cast relies on Side.Left = 0 and Side.Right = 1.
			yield return new KeyValuePair<Side, T>(Side.Left, _items[(int) Side.Left]);
			yield return new KeyValuePair<Side, T>(Side.Right, _items[(int) Side.Right]);
		}

		/// <summary>
		/// Returns an enumerator to enumerate through the items.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator yields the bare items, not KeyValuePairs, unlike the
			// generic one.
			yield return _items[(int) Side.Left];
			yield return _items[(int) Side.Right];
		}

		private static int GetSideIndex(Side side)
		{
			// Any value other than Left, including undefined ones, maps to the right slot.
			return side == Side.Left ? 0 : 1;
		}
	}
}
