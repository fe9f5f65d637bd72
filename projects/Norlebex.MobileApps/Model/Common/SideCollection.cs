using System;
using System.Collections;
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Event arguments for communicating a side when an item is changed in a <see cref="SideCollection{T}" />.
	/// </summary>
	public class ItemChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Reports the side after the change; the new value is read from the collection.
		/// </summary>
		public ItemChangedEventArgs(Side side)
		{
			Side = side;
		}

		public Side Side { get; private set; }
	}

	/// <summary>
	/// Event arguments for communicating a side, the old item and the new item when an item is changing in a <see cref="SideCollection{T}" />.
	/// </summary>
	public class ItemChangingEventArgs<T> : EventArgs
	{
		/// <summary>
		/// OldItem and NewItem are both passed because the slot still holds OldItem while
		/// ItemChanging runs.
		/// </summary>
		public ItemChangingEventArgs(Side side, T oldItem, T newItem)
		{
			Side = side;
			OldItem = oldItem;
			NewItem = newItem;
		}

		public Side Side { get; private set; }
		public T OldItem { get; private set; }
		public T NewItem { get; private set; }
	}

	/// <summary>
	/// Generic collection of items where items can be associated with one or both sides. Mutable.
	/// </summary>
	/// <typeparam name="T">Type of the items to store.</typeparam>
	public interface ISideCollection<T> : IEnumerable<T>, IEquatable<ISideCollection<T>>
	{
		/// <summary>
		/// An indexed property to get or set an item at a given side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		T this[Side side] { get; set; }

		/// <summary>
		/// An item at Side.Left
		/// </summary>
		T ItemLeft { get; set; }

		/// <summary>
		/// An item at Side.Right
		/// </summary>
		T ItemRight { get; set; }

		/// <summary>
		/// An event that is fired when an item has been set on this collection's bound property.
		/// Note: this event will not be fired on value assignment if the newly assigned object is the same as
		/// the object to be replaced.
		/// </summary>
		event EventHandler<ItemChangedEventArgs> ItemChanged;

		/// <summary>
		/// An event that is fired when an item is about to be set on this collections bound property.
		/// Note: this event will not be fired on value assignment if the newly assigned object is the same as
		/// an object that is owned by this collection. 
		/// </summary>
		event EventHandler<ItemChangingEventArgs<T>> ItemChanging;

		/// <summary>
		/// Empties the collection.
		/// </summary>
		void Clear();

		/// <summary>
		/// Copies all data from a generic <see cref="ISideCollection{T}" />
		/// </summary>
		/// <param name="sideCollection"></param>
		void Set(ISideCollection<T> sideCollection);

		/// <summary>
		/// Converts this <see cref="ISideCollection{T}" /> to a new ISideCollection{TNew] where TNew has to be a derived type of T.
		/// The items are copied by reference.
		/// </summary>
		/// <typeparam name="TNew"></typeparam>
		/// <returns></returns>
		ISideCollection<TNew> ConvertTo<TNew>() where TNew : T;

		/// <summary>
		/// Gets the <see cref="Side" /> for the queried <paramref name="item" />.
		/// <exception cref="ArgumentException"> is thrown if the item could not be found.</exception>
		/// </summary>
		/// <param name="item">The item to get the side to.</param>
		/// <returns></returns>
		Side GetItemSide(T item);

		/// <summary>
		/// Invokes <paramref name="action" /> for each item from left to right side.
		/// </summary>
		/// <param name="action"></param>
		void ForEach(Action<T> action);

		/// <summary>
		/// Switches the sides in this <see cref="SideCollection{T}" />
		/// </summary>
		void SwitchSides();
	}

	/// <summary>
	/// An implementation of <see cref="ISideCollection{T}" /> .
	/// </summary>
	/// <typeparam name="T">Type of the items to store.</typeparam>
	public class SideCollection<T> : ISideCollection<T>
	{
		/// <summary>
		/// Two slots, Left at 0 and Right at 1; all writes through the indexer raise events.
		/// </summary>
		private readonly T[] _items = new T[2];

		/// <summary>
		/// Constructor with no parameter.
		/// </summary>
		public SideCollection() {}

		/// <summary>
		/// Constructs an <see cref="SideCollection{T}" /> by copying values from another <see cref="ISideCollection{T}" />.
		/// </summary>
		/// <param name="otherCollection"></param>
		public SideCollection(ISideCollection<T> otherCollection)
			: this(otherCollection[Side.Left], otherCollection[Side.Right]) {}

		/// <summary>
		/// Constructs an <see cref="SideCollection{T}" />.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		public SideCollection(T left, T right)
		{
			// Constructor writes skip the indexer, so no ItemChanging or ItemChanged is raised.
			_items[(int) Side.Left] = left;
			_items[(int) Side.Right] = right;
		}

		/// <summary>
		/// An indexed property that gets or sets items at respective side index from the collection.
		/// </summary>
		/// <param name="side">The side to read from or write to the collection.</param>
		public T this[Side side]
		{
			get { return _items[GetSideIndex(side)]; }
			set
			{
				int arrayIndex = GetSideIndex(side);

				// Item changed
				if (_items[arrayIndex] == null && value != null ||
				    _items[arrayIndex] != null && !_items[arrayIndex].Equals(value))
				{
					// ItemChanging fires while the slot still holds the old item. ItemChanged
					// fires after the new item is stored.
					OnItemChanging(side, _items[arrayIndex], value);
					_items[arrayIndex] = value;
					OnItemChanged(side);
				}
			}
		}

		/// <summary>
		/// An item of the left side of the collection. 
		/// </summary>
		public T ItemLeft
		{
			get { return this[Side.Left]; }
			set { this[Side.Left] = value; }
		}

		/// <summary>
		/// An item of the right side of the collection. 
		/// </summary>
		public T ItemRight
		{
			get { return this[Side.Right]; }
			set { this[Side.Right] = value; }
		}

		/// <summary>
		/// Returns an enumerator to enumerate through the ISideCollection{T}.
		/// </summary>
		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			yield return _items[(int) Side.Left];
			yield return _items[(int) Side.Right];
		}

		/// <summary>
		/// Returns an enumerator to enumerate through the ISideCollection{T}.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			yield return _items[(int) Side.Left];
			yield return _items[(int) Side.Right];
		}

		/// <inheritdoc />
		public void Clear()
		{
			// Each slot raises events only if it was not already default(T).
			this[Side.Left] = default(T);
			this[Side.Right] = default(T);
		}

		/// <inheritdoc />
		public void Set(ISideCollection<T> sideCollection)
		{
			// Values are copied side by side through the indexer, so each slot that differs raises
			// its own changing and changed pair.
			Guard.ArgumentNotNull(sideCollection, "sideCollection");

			this[Side.Left] = sideCollection[Side.Left];
			this[Side.Right] = sideCollection[Side.Right];
		}

		/// <inheritdoc />
		public ISideCollection<TNew> ConvertTo<TNew>() where TNew : T
		{
			// The double cast lets T be unboxed or downcast to TNew. An item that is not a TNew
			// throws InvalidCastException; null passes for reference types. Events and subscribers
			// are not carried over.
			return new SideCollection<TNew>((TNew) (object) this[Side.Left], (TNew) (object) this[Side.Right]);
		}

		/// <inheritdoc />
		public Side GetItemSide(T item)
		{
			// A null item throws because no slot can be matched by Equals.
			if (ReferenceEquals(null, item))
				throw new ArgumentNullException("item", "item must not be null.");

			// Left is checked first, so an item Equal to both slots reports Left.
			if (!ReferenceEquals(ItemLeft, null))
			{
				if (ItemLeft.Equals(item))
					return Side.Left;
			}

			if (!ReferenceEquals(ItemRight, null))
			{
				if (ItemRight.Equals(item))
					return Side.Right;
			}

			throw new ArgumentException("Item not found.");
		}

		/// <inheritdoc />
		public void ForEach(Action<T> action)
		{
			// This enumerates through the generic enumerator, always Left then Right.
			foreach (var item in this)
			{
				action(item);
			}
		}

		/// <inheritdoc />
		public void SwitchSides()
		{
			// Two indexer writes raise two separate event pairs. Between them, both slots hold the
			// former right item. Equal items raise nothing.
			T temp = this[Side.Left];
			this[Side.Left] = this[Side.Right];
			this[Side.Right] = temp;
		}

		/// <inheritdoc />
		public bool Equals(ISideCollection<T> other)
		{
			if (ReferenceEquals(null, other))
				return false;

			// The static object.Equals treats null slots as equal.
			return Equals(this[Side.Left], other[Side.Left]) && Equals(this[Side.Right], other[Side.Right]);
		}

		/// <inheritdoc />
		public override bool Equals(object other)
		{
			if (ReferenceEquals(null, other))
				return false;

			// Determine whether the Types are equal, Types and values
			if (ReferenceEquals(this, other))
				return true;

			// Filters out other types before the typed comparison.
			if (!(other is ISideCollection<T>))
				return false;

			return Equals(other as ISideCollection<T>);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		private static int GetSideIndex(Side side)
		{
			return side == Side.Left ? 0 : 1;
		}

		/// <inheritdoc />
		public event EventHandler<ItemChangedEventArgs> ItemChanged;

		/// <inheritdoc />
		public event EventHandler<ItemChangingEventArgs<T>> ItemChanging;

		private void OnItemChanged(Side side)
		{
			ItemChanged.Notify(this, new ItemChangedEventArgs(side));
		}

		private void OnItemChanging(Side side, T oldItem, T newItem)
		{
			ItemChanging.Notify(this, new ItemChangingEventArgs<T>(side, oldItem, newItem));
		}
	}
}
