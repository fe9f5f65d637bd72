using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Extension methods for <see cref="Side" />.
	/// </summary>
	public static class SideExtensions
	{
		/// <summary>
		/// Converts <see cref="side" /> to a <see cref="Sides" /> instance.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides ToSides(this Side side)
		{
			// Any value other than Left, including undefined ones, maps to Sides.Right.
			return side == Side.Left ? Sides.Left : Sides.Right;
		}

		/// <summary>
		/// Returns the other side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Side OtherSide(this Side side)
		{
			// Any value other than Left, including undefined ones, yields Left.
			return side == Side.Left ? Side.Right : Side.Left;
		}

		/// <summary>
		/// Converts this <see cref="Side" /> to an <see cref="ActionSide" /> instance.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ActionSide ToActionSide(this Side side)
		{
			return side == Side.Left ? ActionSide.Left : ActionSide.Right;
		}

		/// <summary>
		/// Converts an enumeration of <see cref="Side" />s to a <see cref="Sides" /> instance.
		/// </summary>
		/// <param name="sideEnumerable"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides ToSides(this IEnumerable<Side> sideEnumerable)
		{
			// The sequence is enumerated up to twice; duplicates are ignored, and an empty
			// sequence gives NotSet.
			var containsOwnSide = sideEnumerable.Contains(Side.Left);
			var containsStreamerSide = sideEnumerable.Contains(Side.Right);

			if (containsOwnSide && containsStreamerSide)
				return Sides.Both;

			if (containsOwnSide)
				return Sides.Left;

			if (containsStreamerSide)
				return Sides.Right;

			return Sides.NotSet;
		}
	}
}
