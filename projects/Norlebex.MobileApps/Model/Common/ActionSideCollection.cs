using System;
using System.Collections;
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Common.Events;

// ReSharper disable once CheckNamespace

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Event arguments for communicating a side when an item is changed in a <see cref="ActionSideCollection{T}" />.
	/// </summary>
	public class ActionSideEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the slot that changed; for a Both slot this is ActionSide.Both, not the two
		/// single sides.
		/// </summary>
		public ActionSideEventArgs(ActionSide actionSide)
		{
			ActionSide = actionSide;
		}

		/// <summary>
		/// The side.
		/// </summary>
		public ActionSide ActionSide { get; private set; }
	}

	/// <summary>
	/// Generic collection of items where items can be associated with one or both sides. 
	/// </summary>
	/// <typeparam name="T">Type of the items to store.</typeparam>
	public interface IActionSideCollection<T> : IEnumerable<T>, IEquatable<IActionSideCollection<T>>
	{
		/// <summary>
		/// An indexed property to get or set an item at a given side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		T this[ActionSide side] { get; set; }

		/// <summary>
		/// An event that is fired when an item has been set on this collection's bound property.
		/// Note: this event will not be fired on value assignment if the newly assigned object is the same as
		/// the object to be replaced.
		/// </summary>
		event EventHandler<ActionSideEventArgs> ItemChanged;
	}

	/// <summary>
	/// An implementation of <see cref="IActionSideCollection{T}" /> .
	/// </summary>
	/// <typeparam name="T">Type of the items to store.</typeparam>
	public class ActionSideCollection<T> : IActionSideCollection<T>
	{
		/// <summary>
		/// One slot per ActionSide value: Left at 0, Right at 1, Both at 2. The Both slot is stored
		/// separately and never derived from Left and Right.
		/// </summary>
		private readonly T[] _items = new T[3];

		/// <summary>
		/// Constructor with no parameter.
		/// </summary>
		public ActionSideCollection() {}

		/// <summary>
		/// Constructs an <see cref="ActionSideCollection{T}" /> by copying values from another <see cref="IActionSideCollection{T}" />.
		/// </summary>
		/// <param name="otherCollection"></param>
		public ActionSideCollection(IActionSideCollection<T> otherCollection)
			: this(otherCollection[ActionSide.Left], otherCollection[ActionSide.Right], otherCollection[ActionSide.Both]) {}

		/// <summary>
		/// Constructs an <see cref="ActionSideCollection{T}" />.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <param name="both"></param>
		public ActionSideCollection(T left, T right, T both)
		{
			// The casts rely on ActionSide being Left = 0, Right = 1 and Both = 2, matching
			// GetSideIndex. Assigning the array directly raises no ItemChanged.
			_items[(int) ActionSide.Left] = left;
			_items[(int) ActionSide.Right] = right;
			_items[(int) ActionSide.Both] = both;
		}

		/// <summary>
		/// An indexed property that gets or sets items at respective side index from the collection.
		/// </summary>
		/// <param name="side">The side to read from or write to the collection.</param>
		public T this[ActionSide side]
		{
			get { return _items[GetSideIndex(side)]; }
			set
			{
				int arrayIndex = GetSideIndex(side);

				// Only a real change is stored and raised: null to null, or a value that Equals
				// the current one, raises nothing.
				if (_items[arrayIndex] == null && value != null ||
				    _items[arrayIndex] != null && !_items[arrayIndex].Equals(value))
				{
					// The new value is stored before the event fires, so handlers already read the
					// new value.
					_items[arrayIndex] = value;
					OnItemChanged(side);
				}
			}
		}

		/// <summary>
		/// Returns an enumerator to enumerate through this collection
		/// </summary>
		/// <returns></returns>
		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			// The order is always Left, Right, Both, and null slots are yielded as well.
			yield return _items[(int) ActionSide.Left];
			yield return _items[(int) ActionSide.Right];
			yield return _items[(int) ActionSide.Both];
		}

		/// <summary>
		/// Returns an enumerator to enumerate through this collection
		/// </summary>
		/// <returns></returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			yield return _items[0];
			yield return _items[1];
			yield return _items[2];
		}

		private static int GetSideIndex(ActionSide side)
		{
			// Any value that is neither Left nor Right, including an undefined cast value, maps to
			// the Both slot.
			return side == ActionSide.Left ? 0 : (side == ActionSide.Right ? 1 : 2);
		}

		/// <inheritdoc />
		public event EventHandler<ActionSideEventArgs> ItemChanged;

		private void OnItemChanged(ActionSide side)
		{
			// ItemChanged.Notify is called even when nobody has subscribed and the event field is
			// null.
			ItemChanged.Notify(this, new ActionSideEventArgs(side));
		}

		/// <inheritdoc />
		public bool Equals(IActionSideCollection<T> other)
		{
			if (ReferenceEquals(null, other))
				return false;

			// The comparison uses the static object.Equals, so null equals null in each slot.
			return Equals(this[ActionSide.Left], other[ActionSide.Left]) &&
			       Equals(this[ActionSide.Right], other[ActionSide.Right]) &&
			       Equals(this[ActionSide.Both], other[ActionSide.Both]);
		}

		/// <inheritdoc />
		public override bool Equals(object other)
		{
			if (ReferenceEquals(null, other))
				return false;

			// Determine whether the Types are equal, Types and values
			if (ReferenceEquals(this, other))
				return true;

			// If other is not an IActionSideCollection<T>, the cast gives null and the result is
			// false.
			return Equals(other as IActionSideCollection<T>);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
