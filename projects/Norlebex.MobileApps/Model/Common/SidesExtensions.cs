using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Extension methods for <see cref="Sides" />.
	/// </summary>
	public static class SidesExtensions
	{
		/// <summary>
		/// The order NotSet, Left, Right, Both matches the enum values 0 through 3.
		/// </summary>
		private static readonly Sides[] AllSidesBackingField = new[] {Sides.NotSet, Sides.Left, Sides.Right, Sides.Both};

		public static IEnumerable<Sides> AllSides
		{
			get { return AllSidesBackingField; }
		}

		/// <summary>
		/// Returns this and <paramref name="otherSide" /> as single union.
		/// Rules:
		/// this | other = result
		/// TwoSides | other = TwoSides
		/// OneSide | OtherSide = TwoSides
		/// Left | Left = Left
		/// Left | None = Left
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides Or(this Sides side, Sides otherSide)
		{
			// Both absorbs everything, and Left with Right combines into Both.
			if (side == Sides.Both || otherSide == Sides.Both
			    || (side == Sides.Left && otherSide == Sides.Right)
			    || (side == Sides.Right && otherSide == Sides.Left))
				return Sides.Both;

			// From here on, at least one argument is Left or NotSet. Example: Left | NotSet gives
			// Left.
			if (side == Sides.Left || otherSide == Sides.Left) return Sides.Left;
			if (side == Sides.Right || otherSide == Sides.Right) return Sides.Right; 

			// This is reached only when both arguments are NotSet, or for undefined values.
			return Sides.NotSet;
		}

		/// <summary>
		/// Returns this and <paramref name="otherSide" /> as single union without both side.
		/// Rules:
		/// this | other = result
		/// Left | Left = NotSet
		/// Left | Both = Right
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides XOr(this Sides side, Sides otherSide)
		{
            var result = Sides.NotSet;
            // Compares per side whether exactly one argument contains it. Example: Left XOr Both
            // gives Right.
            if (side.Contains(Sides.Left) != otherSide.Contains(Sides.Left))
            {
                result = result.Or(Side.Left);
            }
            if (side.Contains(Sides.Right) != otherSide.Contains(Sides.Right))
            {
                result = result.Or(Side.Right);
            }
            return result;
		}

		/// <summary>
		/// Returns the union of <paramref name="side" /> and <paramref name="otherSide" /> as new <see cref="Sides" />.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides Or(this Sides side, Side otherSide)
		{
			return side.Or(otherSide.ToSides());
		}

		/// <summary>
		/// Returns the intersection of <paramref name="sides" /> and <paramref name="otherSides" /> as new <see cref="Sides" />.
		/// </summary>
		/// <param name="sides"></param>
		/// <param name="otherSides"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides And(this Sides sides, Sides otherSides)
		{
			// Builds the result per side. Example: Both And Left gives Left, and Left And Right
			// gives NotSet.
			var result = Sides.NotSet;

			if (sides.Contains(Sides.Left) && otherSides.Contains(Sides.Left))
				result = result.Or(Sides.Left);
			if (sides.Contains(Sides.Right) && otherSides.Contains(Sides.Right))
				result = result.Or(Sides.Right);

			return result;
		}

		/// <summary>
		/// Converts a <see cref="Sides" /> instance to int representation.
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static int ToInt(this Sides side)
		{
			// The value is the enum value: NotSet 0, Left 1, Right 2, Both 3.
			return (int) side;
		}

		/// <summary>
		/// Converts a <see cref="Sides" /> instance to an enumeration of sides.
		/// </summary>
		/// <param name="sides"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static IEnumerable<Side> ToSide(this Sides sides)
		{
			if (sides == Sides.Left) return new[] {Side.Left};
			if (sides == Sides.Right) return new[] {Side.Right};
			if (sides == Sides.Both) return new[] {Side.Left, Side.Right};
			// NotSet, and any undefined value, yields an empty array.
			return new Side[0];
		}

		/// <summary>
		/// Indicates whether an object of this type contains all information of a specific other source.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="otherSide"></param>
		/// <returns>true if this type has all the information of a specific other source, false if not.</returns>
		[DebuggerStepThrough]
		public static bool Contains(this Sides side, Sides otherSide)
		{
			// Contains is true when otherSide is NotSet, so every value contains NotSet, and
			// NotSet contains only NotSet.
			return otherSide == side || side == Sides.Both || otherSide == Sides.NotSet;
		}

		/// <summary>
		/// Indicates if this instance refers only to one single side.
		/// </summary>
		/// <param name="sides"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static bool IsSingleSide(this Sides sides)
		{
			// NotSet and Both both count as not single.
			return sides == Sides.Left || sides == Sides.Right;
		}

		[DebuggerStepThrough]
		public static bool IsNotSet(this Sides sides)
		{
			return sides == Sides.NotSet;
		}

		[DebuggerStepThrough]
		public static bool ContainsAnySide(this Sides sides)
		{
			return sides != Sides.NotSet;
		}

		/// <summary>
		/// Returns single side instance if single side, and an exception if not.
		/// </summary>
		/// <param name="sides"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Side ToSingleSide(this Sides sides)
		{
			switch (sides)
			{
				case Sides.Left:
					return Side.Left;
				case Sides.Right:
					return Side.Right;
				default:
					// NotSet and Both both throw here, unlike ActionSide.ToSingleSide, which
					// throws NotSupportedException.
					throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Can't convert {0} to a single side", sides));
			}
		}

		/// <summary>
		/// Convert <see cref="ISideCollection{bool}" /> to <see cref="Sides" />-enum because many APIs
		/// return <see cref="ISideCollection{bool}" />.
		/// </summary>
		/// <param name="sides"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides ToSides(ISideCollection<bool> sides)
		{
			if (sides == null)
				throw new ArgumentNullException("sides", "No sides given");

			// This is a plain static method, not an extension, so it must be called as
			// SidesExtensions.ToSides(x).
			if (sides[Side.Left] && sides[Side.Right])
				return Sides.Both;

			if (sides[Side.Left])
				return Sides.Left;

			if (sides[Side.Right])
				return Sides.Right;

			return Sides.NotSet;
		}

		/// <summary>
		/// Returns the other side.
		/// </summary>
		/// <param name="sides"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static Sides OtherSide(this Sides sides)
		{
			// This returns the complement: NotSet maps to Both, and Both maps to NotSet.
			switch (sides)
			{
				case Sides.Left:
					return Sides.Right;
				case Sides.Right:
					return Sides.Left;
				case Sides.NotSet:
					return Sides.Both;
				default:
					return Sides.NotSet;
			}
		}

		/// <summary>
		/// Converts <see cref="sides" /> to a <see cref="ActionSide" /> instance.
		/// </summary>
		/// <param name="sides"></param>
		[DebuggerStepThrough]
		public static ActionSide? ToActionSide(this Sides sides)
		{
			if (sides == Sides.Left)
				return ActionSide.Left;

			if (sides == Sides.Right)
				return ActionSide.Right;

			if (sides == Sides.Both)
				return ActionSide.Both;

			// NotSet has no ActionSide counterpart, so callers must handle null.
			return null;
		}
	}
}
