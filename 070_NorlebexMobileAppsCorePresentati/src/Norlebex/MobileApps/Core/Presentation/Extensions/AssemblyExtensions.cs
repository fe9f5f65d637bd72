/*
 * Yields the base names of an assembly's embedded .resources files, the form the ResourceManager
 * constructors expect.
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
      foreach (var name in assembly.GetManifestResourceNames())
      {
        if (name.EndsWith(".resources"))
        {
          // Only the trailing extension is removed, so "App.Strings.resources" yields
          // "App.Strings"; names without that ending are skipped.
          yield return name.Substring(0, name.Length - ".resources".Length);
        }
      }
    }
  }
}
