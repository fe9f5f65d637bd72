using System.Collections.Generic;

namespace Norlebex.MobileApps.Core.Collections
{
    /// <summary>
    /// Interface for observable collections with optimization on bulk operations
    /// </summary>
    /// <typeparam name="TItem">Type of the collection's items.</typeparam>
    public interface IBulkObservableCollection<in TItem>
    {
        /// <summary>
        /// Add range of items and generate a single NotifyCollectionChanged event for the whole range
        /// </summary>
        /// <param name="collection">The collection to add.</param>
        void AddRange(IEnumerable<TItem> collection);

        /// <summary>
        /// Remove range of items and generate a single NotifyCollectionChanged event for the whole range if the source collection supports range remove.
        /// If the source observable collection doesn't support range remove, item by item events will be thrown in order to notify about removal.
        /// </summary>
        /// <param name="collection">The collection to remove.</param>
        void RemoveRange(IEnumerable<TItem> collection);

        /// <summary>
        /// Replace collection items.
        /// This method is useful when the whole collection needs to be replaced by calling one method. An example for this are filtered lists or sorted lists.
        /// </summary>
        /// <param name="collection">The new collection that will replace the old one</param>
        void ReplaceCollection(IEnumerable<TItem> collection);
    }
}
