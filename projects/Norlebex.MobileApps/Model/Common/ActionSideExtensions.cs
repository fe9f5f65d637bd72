using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Extensions methods for <see cref="ActionSide" />.
	/// </summary>
	public static class ActionSideExtensions
	{
		/// <summary>
		/// The order Left, Right, Both matches the ActionSide values; it is exposed through
		/// ActionSides.
		/// </summary>
		private static readonly ActionSide[] AllActionSides = {ActionSide.Left, ActionSide.Right, ActionSide.Both};

		/// <summary>
		/// Converts an action side to a single side. If the action side corresponds to
		/// both sides, an exception is thrown.
		/// </summary>
		/// <param name="side">Action side.</param>
		/// <returns>Side.</returns>
		[DebuggerStepThrough]
		public static Side ToSingleSide(this ActionSide side)
		{
			// Both, and any undefined value, falls through to the exception.
			if (side == ActionSide.Left)
				return Side.Left;
			if (side == ActionSide.Right)
				return Side.Right;

			throw new NotSupportedException(String.Format(CultureInfo.InvariantCulture, "Value not supported {0}", side));
		}

		/// <summary>
		/// Converts an action side to a single side. If the action side corresponds to
		/// both sides, Left is returned.
		/// </summary>
		/// <param name="side">Action side.</param>
		/// <returns>Side.</returns>
		[DebuggerStepThrough]
		public static Side ToSingleSideOrDefault(this ActionSide side)
		{
			// Both is handled before ToSingleSide is called, so only undefined values can still
			// throw.
			return side == ActionSide.Both ? Side.Left : side.ToSingleSide();
		}

		/// <summary>
		/// Indicates whether an object of this type contains all information of a specific other source.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns>true if this type has all the information of a specific other source, false if not.</returns>
		[DebuggerStepThrough]
		public static bool Contains(this ActionSide side, ActionSide otherSide)
		{
			// Both contains every side, including Both itself; Left contains Right is false.
			return side == otherSide || side == ActionSide.Both;
		}

		/// <summary>
		/// Indicates whether an object of this type contains all information of a specific other source.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns>true if this type has all the information of a specific other source, false if not.</returns>
		[DebuggerStepThrough]
		public static bool Contains(this ActionSide side, Side otherSide)
		{
			return side.Contains(otherSide.ToActionSide());
		}

		/// <summary>
		/// Indicates whether an object of this type contains the left side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool ContainsLeft(this ActionSide side)
		{
			return side.Contains(ActionSide.Left);
		}

		/// <summary>
		/// Indicates whether an object of this type contains the right side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool ContainsRight(this ActionSide side)
		{
			return side.Contains(ActionSide.Right);
		}

		/// <summary>
		/// Indicates whether an object of this type contains both sides.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool IsBoth(this ActionSide side)
		{
			return side == ActionSide.Both;
		}

		/// <summary>
		/// Indicates whether an object of this type contains the left side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool IsLeft(this ActionSide side)
		{
			return side == ActionSide.Left;
		}

		/// <summary>
		/// Indicates whether an object of this type contains the right side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool IsRight(this ActionSide side)
		{
			return side == ActionSide.Right;
		}


		/// <summary>
		/// Indicates whether an object of this type contains either left or right side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool IsLeftOrRight(this ActionSide side)
		{
			return side == ActionSide.Left || side == ActionSide.Right;
		}

		/// <summary>
		/// These arrays are shared by every ToSide call, so callers must not cast and modify the
		/// result.
		/// </summary>
		private static readonly Side[] LeftSides = new Side[1] {Side.Left};
		private static readonly Side[] RightSides = new Side[1] {Side.Right};
		private static readonly Side[] AllSides = new Side[2] {Side.Left, Side.Right};

		/// <summary>
		/// Convert <paramref name="side" /> to an enumeration of sides denoted by <paramref name="side" />.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static IEnumerable<Side> ToSide(this ActionSide side)
		{
			// Both, and any undefined value, yields both Left and Right.
			switch (side)
			{
				case ActionSide.Left:
					return LeftSides;
				case ActionSide.Right:
					return RightSides;
				default:
					return AllSides;
			}
		}

		/// <summary>
		/// Returns the union of two sides as a new <see cref="ActionSide" />.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ActionSide Or(this ActionSide side, ActionSide otherSide)
		{
			// Example: Left Or Right gives Sides.Both, which becomes ActionSide.Both. The result
			// is never NotSet for defined inputs, so .Value always has a value.
			Sides sidesResult = side.ToSides().Or(otherSide.ToSides());
			return sidesResult.ToActionSide().Value;
		}

		/// <summary>
		/// Returns the intersection of two <see cref="ActionSide" />s. Nullable.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ActionSide? And(this ActionSide side, ActionSide otherSide)
		{
			// This is an intersection: Both And X is X, and Left And Right has no common side, so
			// it returns null.
			if (side == ActionSide.Both)
				return otherSide;
			if (otherSide == ActionSide.Both)
				return side;
			if (side == otherSide)
				return side;
			return null;
		}

		/// <summary>
		/// Returns the other side.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ActionSide OtherSide(this ActionSide side)
		{
			// Both has no single opposite side.
			if (side == ActionSide.Both)
				throw new ArgumentException("OtherSide undefined.");

			return side == ActionSide.Left ? ActionSide.Right : ActionSide.Left;
		}

		/// <summary>
		/// Converts the <see cref="ActionSide" /> to a <see cref="Sides" /> instance.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides ToSides(this ActionSide side)
		{
			if (side == ActionSide.Left)
				return Sides.Left;
			return side == ActionSide.Right ? Sides.Right : Sides.Both;
		}

		/// <summary>
		/// This is always Left, Right, Both, in that order.
		/// </summary>
		public static IEnumerable<ActionSide> ActionSides
		{
			get { return AllActionSides; }
		}

		/// <summary>
		/// Returns the side itself if this is a single side. If the action side is <see cref="ActionSide.Both" />, left side will be returned.
		/// </summary>
		/// <param name="side"></param>
		/// <returns>The side itself if a single side, left if other.</returns>
		[DebuggerStepThrough]
		public static Side AnySide(this ActionSide side)
		{
			return side == ActionSide.Both ? Side.Left : side.ToSingleSide();
		}

		/// <summary>
		/// Returns <see cref="ActionSide.Left" /> if this contains the left side, else <see cref="ActionSide.Right" />. 
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ActionSide Any(this ActionSide side)
		{
			// Both yields Left. Any value that does not contain Left, including undefined values,
			// yields Right.
			return side.Contains(ActionSide.Left) ? ActionSide.Left : ActionSide.Right;
		}
	}
}
