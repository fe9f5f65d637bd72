/*
 * Treats Sides values as sets of at most two sides, with set operations and conversions to Side
 * lists, a single Side, ActionSide and int. Or and Contains are the building blocks: XOr and And
 * test each side's membership with Contains, then add sides one at a time with Or. Contains treats
 * NotSet as the empty set, which every value contains, and Both as the full set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Norlebex.MobileApps.Core.Audiological.Shared.Common
{
    public static class SidesExtensions
    {
        /// <summary>
        /// Lists every Sides value in declaration order; the shared array is handed out typed only
        /// as IEnumerable.
        /// </summary>
        public static IEnumerable<Sides> AllSides { get { return AllSidesBackingField; } }

        static readonly Sides[] AllSidesBackingField =
        {
            Sides.NotSet,
            Sides.Left,
            Sides.Right,
            Sides.Both
        };

        /// <summary>
        /// Set union by cases: Both wins, and Left with Right gives Both; otherwise a Left or Right
        /// operand passes through, so Or(Left, NotSet) is Left and two NotSet operands give NotSet.
        /// </summary>
        [DebuggerStepThrough]
        public static Sides Or(this Sides side, Sides otherSide)
        {
            if (side == Sides.Both
                || otherSide == Sides.Both
                || ((side == Sides.Left && otherSide == Sides.Right) || (side == Sides.Right && otherSide == Sides.Left)))
            {
                return Sides.Both;
            }
            if (side == Sides.Left || otherSide == Sides.Left)
            {
                return Sides.Left;
            }
            if (side == Sides.Right || otherSide == Sides.Right)
            {
                return Sides.Right;
            }

            return Sides.NotSet;
        }

        /// <summary>
        /// Symmetric difference: a side is added when exactly one operand contains it. For
        /// XOr(Both, Left), Left is skipped because both contain it, and Right is added since only
        /// Both contains it.
        /// </summary>
        [DebuggerStepThrough]
        public static Sides XOr(this Sides side, Sides otherSide)
        {
            Sides result = Sides.NotSet;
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
        /// Merges a single Side by converting it to Sides and reusing the Sides overload.
        /// </summary>
        [DebuggerStepThrough]
        public static Sides Or(this Sides side, Side otherSide)
        {
            return side.Or(otherSide.ToSides());
        }
        
        /// <summary>
        /// Set intersection: a side is kept only when both operands contain it. And(Both, Left)
        /// keeps Left and drops Right, because Left.Contains(Right) is false.
        /// </summary>
        [DebuggerStepThrough]
        public static Sides And(this Sides sides, Sides otherSides)
        {
            Sides result = Sides.NotSet;
            if (sides.Contains(Sides.Left) && otherSides.Contains(Sides.Left))
            {
                result = result.Or(Sides.Left);
            }
            if (sides.Contains(Sides.Right) && otherSides.Contains(Sides.Right))
            {
                result = result.Or(Sides.Right);
            }

            return result;
        }

        /// <summary>
        /// Exposes the raw enum number, 0 for NotSet up to 3 for Both.
        /// </summary>
        [DebuggerStepThrough]
        public static int ToInt(this Sides side)
        {
            return (int)side;
        }

        /// <summary>
        /// Expands a set into its sides, Left before Right; NotSet and any undefined value give an
        /// empty array.
        /// </summary>
        [DebuggerStepThrough]
        public static IEnumerable<Side> ToSide(this Sides sides)
        {
            if (sides == Sides.Left)
            {
                return new[] { Side.Left };
            }
            if (sides == Sides.Right)
            {
                return new[] { Side.Right };
            }
            if (sides == Sides.Both)
            {
                return new[] { Side.Left, Side.Right };
            }

            return new Side[0];
        }

        /// <summary>
        /// True when otherSide is a subset of side: equal values, side is Both, or otherSide is
        /// NotSet. So Left.Contains(Right) is false but Left.Contains(NotSet) is true.
        /// </summary>
        [DebuggerStepThrough]
        public static bool Contains(this Sides side, Sides otherSide)
        {
            return otherSide == side || side == Sides.Both || otherSide == Sides.NotSet;
        }

        [DebuggerStepThrough]
        public static bool IsSingleSide(this Sides sides)
        {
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
        /// Only Left and Right map; NotSet, Both or any other value throws ArgumentException.
        /// IsSingleSide tests the same condition beforehand.
        /// </summary>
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
                    throw new ArgumentException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Can't convert {0} to a single side",
                            sides));
            }
        }

        /// <summary>
        /// Not an extension method: builds a set from per-side flags, true on both sides giving
        /// Both and neither giving NotSet; a null collection throws ArgumentNullException.
        /// </summary>
        [DebuggerStepThrough]
        public static Sides ToSides(ISideCollection<bool> sides)
        {
            if (sides == null)
            {
                throw new ArgumentNullException("sides", "No sides given");
            }

            if (sides[Side.Left] && sides[Side.Right])
            {
                return Sides.Both;
            }

            if (sides[Side.Left])
            {
                return Sides.Left;
            }

            if (sides[Side.Right])
            {
                return Sides.Right;
            }

            return Sides.NotSet;
        }

        /// <summary>
        /// Complement within the two sides: Left and Right swap, NotSet becomes Both, and Both or
        /// any undefined value becomes NotSet.
        /// </summary>
        [DebuggerStepThrough]
        public static Sides OtherSide(this Sides sides)
        {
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
        /// NotSet and undefined values have no ActionSide counterpart, so they yield null.
        /// </summary>
        [DebuggerStepThrough]
        public static ActionSide? ToActionSide(this Sides sides)
        {
            if (sides == Sides.Left)
            {
                return ActionSide.Left;
            }
            if (sides == Sides.Right)
            {
                return ActionSide.Right;
            }
            if (sides == Sides.Both)
            {
                return ActionSide.Both;
            }
            return null;
        }
    }
}
