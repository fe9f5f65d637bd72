/*
 * Reads the file version attribute of the assembly that declares the static type T and parses it
 * into a Version; Single throws unless exactly one such attribute exists.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Norlebex.MobileApps.FittingSerialization.Data.Utility
{
    internal static class AssemblyExtensions
    {
        internal static Version GetAssemblyVersion<T>(this T source)
        {
            AssemblyFileVersionAttribute attribute = typeof (T)
                .Assembly.GetCustomAttributes(typeof (AssemblyFileVersionAttribute), false)
                .OfType<AssemblyFileVersionAttribute>()
                .Single();

            return new Version(attribute.Version);
        }
    }
}
