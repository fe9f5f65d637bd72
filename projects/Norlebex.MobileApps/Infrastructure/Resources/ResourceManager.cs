/*
 * Reads resources embedded in an assembly's manifest. It can list the names that start with a
 * prefix, or it can return the whole text of one resource found by its exact name.
 */
namespace Norlebex.MobileApps.Infrastructure.Resources
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;
    using Norlebex.MobileApps.Core;
    using System.Globalization;

    public sealed class ResourceManager : IResourceManager
    {
        public ResourceManager()
        {
        }

        #region Implementation of IResourceManager

        public IEnumerable<string> GetEmbeddedResourceKeys(Assembly assembly, string keyPrefix)
        {
            Guard.ArgumentNotNull(assembly, "assembly");
            Guard.ArgumentNotNull(keyPrefix, "keyPrefix");

            // An empty prefix matches every resource name. The filter runs lazily each time the
            // result is enumerated.
            return assembly.GetManifestResourceNames().Where(name => name.StartsWith(keyPrefix));
        }

        public string GetEmbeddedStringResource(Assembly assembly, string key)
        {
            Guard.ArgumentNotNull(assembly, "assembly");
            Guard.ArgumentNotNull(key, "key");

            // Names must match exactly, including case. A missing name throws
            // ResourceNotFoundException, and the message names both the key and the assembly.
            var keys = assembly.GetManifestResourceNames().Where(name => name == key).ToArray();
            if(!keys.Any())
            {
                throw new ResourceNotFoundException(string.Format(CultureInfo.InvariantCulture, "Resource with key '{0}' not present in '{1}'", key, assembly.GetName()));
            }

            using(Stream stream = assembly.GetManifestResourceStream(keys.First()))
            {
                // The reader decodes as UTF-8 unless the stream begins with a byte order mark for
                // another encoding. Disposing the reader and the stream releases the resource.
                using(var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        #endregion
    }
}
