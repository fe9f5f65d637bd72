/*
 * Lists an assembly's embedded resource names that end in ".resources", each returned lazily
 * without that suffix.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Norlebex.MobileApps.Core.Presentation.Extensions
{
    public static class AssemblyExtensions
    {
        public static IEnumerable<string> GetResourceStreamNames(this Assembly assembly)
        {
            const string postfix = ".resources";
            var postfixLength = postfix.Length;

            foreach (var embeddedFile in assembly.GetManifestResourceNames())
            {
                if (embeddedFile.EndsWith(postfix))
                {
                    // For example, "App.Strings.resources" becomes "App.Strings", the base-name
                    // form that ResourceManager takes.
                    yield return embeddedFile.Substring(0, embeddedFile.Length - postfixLength);
                }
            }
        }
    }
}
