/*
 * Lazily yields a radio group's direct children that are RadioButtons and skips all others.
 * ChildCount is read again on each step, so children added or removed during enumeration change
 * what is yielded.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;

namespace Norlebex.MobileApps.UserInterface.Extensions
{
    public static class RadioGroupExtensions
    {
        public static IEnumerable<RadioButton> Children(this RadioGroup group)
        {
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i) as RadioButton;

                if (child == null)
                {
                    continue;
                }

                yield return child;
            }
        }
    }
}
