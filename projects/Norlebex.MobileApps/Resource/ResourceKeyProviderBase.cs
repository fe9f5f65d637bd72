using System.Linq;
using System.Reflection;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Resource
{
    /// <summary>
    /// The base class for types that provide resource keys retrieved from project embedded resources
    /// to various parts of the application.
    /// </summary>
    public abstract class ResourceKeyProviderBase : IResourceKeyProvider
    {
        private const string EmbeddedResourceRoot = "Norlebex.MobileApps.Resource.EmbeddedResources";
        private const string Separator = ".";
        private readonly Assembly _assembly;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceKeyProviderBase"/> class.
        /// </summary>
        protected ResourceKeyProviderBase()
        {
            // Resources are looked up in the assembly that declares this base class. A derived
            // provider in another assembly would still point here.
            _assembly = typeof(ResourceKeyProviderBase).GetTypeInfo().Assembly;
        }

        /// <summary>
        /// Gets the assembly containing the embedded resources.
        /// </summary>
        public Assembly EmbeddedResourceAssembly
        {
            get { return _assembly; }
        }

        /// <summary>
        /// Gets the fully qualified name based on the key and key folder arguments.
        /// The key containing folders will be wrapped between the base path of the project and the key name in
        /// the generated fully qualified name.
        /// If any of the folders and the key have an empty or white space value, it will be skipped, and will 
        /// not be included in the generated value.
        /// </summary>
        /// <param name="key">The key of the resource.</param>
        /// <param name="keyFolders">The folders (if any) of the resource key, in order of hierarchy.</param>
        /// <returns>The fully qualified name of the resource.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown if the key argument is <c>null</c>.</exception>
        protected string GetQualifiedName(string key, params string[] keyFolders)
        {
            // Only null is rejected. A blank key passes this check and is then dropped below, so
            // the result ends at the last folder.
            Guard.ArgumentNotNull(key, nameof(key));

            // A caller may pass an explicit null array. Without this line, Where would throw on
            // it.
            keyFolders = keyFolders ?? new string[0];

            // Blank folders are removed before joining, so a blank middle folder never produces
            // "..".
            string join = string.Join(Separator, keyFolders.Where(k => !string.IsNullOrWhiteSpace(k)));

            // When no folders remain, join is empty and is dropped here as well, which avoids
            // "Root..Key". With key "K" and folders "A", " ", "B", the result is
            // "Norlebex.MobileApps.Resource.EmbeddedResources.A.B.K".
            return string.Join(Separator, new[] { EmbeddedResourceRoot, join, key }.Where(k => !string.IsNullOrWhiteSpace(k)));
        }
    }
}
