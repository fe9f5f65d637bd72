/*
 * Extension-method form of Convert.FromBase64String; invalid input throws just as that method
 * does.
 */
using System;

namespace Norlebex.MobileApps.Core.Extensions
{
    public static class StringExtensions
    {
        public static byte[] FromBase64String(this string value)
        {
            return Convert.FromBase64String(value);
        }
    }
}
