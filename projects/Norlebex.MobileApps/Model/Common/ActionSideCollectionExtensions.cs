using System;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Extensions methods to <see cref="IActionSideCollection{T}" />.
	/// </summary>
	public static class ActionSideCollectionExtensions
	{
		/// <summary>
		/// Sets <paramref name="value" /> at every action side contained in <paramref name="sides" /> and
		/// <paramref name="defaultValue" /> at all other action sides.
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="actionSideCollection"></param>
		/// <param name="sides"></param>
		/// <param name="value"></param>
		/// <param name="defaultValue"></param>
		/// <returns>The populated collection.</returns>
		public static IActionSideCollection<TValue> PopulateSides<TValue>(this IActionSideCollection<TValue> actionSideCollection, Sides sides, TValue value, TValue defaultValue)
		{
			// The Both slot receives value only when sides is exactly Both. Contains(Sides.Both)
			// is false for Left or Right.
			actionSideCollection[ActionSide.Both] = sides.Contains(Sides.Both) ? value : defaultValue;
			// Left receives value for Left or Both. With NotSet, all three slots receive
			// defaultValue. Each slot that actually changes raises ItemChanged in turn: Both, then
			// Left, then Right.
			actionSideCollection[ActionSide.Left] = sides.Contains(Sides.Left) ? value : defaultValue;
			actionSideCollection[ActionSide.Right] = sides.Contains(Sides.Right) ? value : defaultValue;
			return actionSideCollection;
		}
	}
}
