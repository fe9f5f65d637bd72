using System;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Extensions methods to <see cref="ISideCollection{T}" />.
	/// </summary>
	public static class SideCollectionExtensions
	{
		/// <summary>
		/// Returns true if <paramref name="getValueAction" /> returns the same value for left and right side in
		/// <paramref name="dataCollection" />.
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <typeparam name="TData"></typeparam>
		/// <param name="dataCollection"></param>
		/// <param name="getValueAction">An action selecting a specific value from <typeparamref name="TData" />.</param>
		/// <returns></returns>
		public static bool AreEqual<TValue, TData>(this ISideCollection<TData> dataCollection, Func<TData, TValue> getValueAction)
		{
			// The static object.Equals handles selectors that return null.
			return Equals(getValueAction(dataCollection[Side.Left]), getValueAction(dataCollection[Side.Right]));
		}

		/// <summary>
		/// Returns the intersection of sides (<see cref="Sides" />) where the <paramref name="predicate" /> returns true. 
		/// </summary>
		/// <typeparam name="TData"></typeparam>
		/// <param name="dataCollection"></param>
		/// <param name="predicate">An action selecting a specific value from <typeparamref name="TData" />.</param>
		/// <returns></returns>
		public static Sides GetSidesWhere<TData>(this ISideCollection<TData> dataCollection, Func<TData, bool> predicate)
		{
			// If the predicate holds for no side, the result is NotSet.
			var sides = Sides.NotSet;
			// Sides.Both.ToSide() yields Left then Right, so the predicate is called once per side
			// in that order.
			foreach (Side side in Sides.Both.ToSide())
			{
				if (predicate(dataCollection[side]))
				{
					sides = sides.Or(side);
				}
			}
			return sides;
		}
	}
}
