/*
 * Observable collection that batches changes: the bulk methods set a flag that makes the
 * OnCollectionChanged override drop every per-item event, then clear it and raise a single Reset.
 * Listeners therefore re-read the whole list once instead of handling one event per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Norlebex.MobileApps.Core.Collections
{
    public class BulkObservableCollection<TItem> : ObservableCollection<TItem>, IReadOnlyObservableCollection<TItem>, IBulkObservableCollection<TItem>
    {
        /// <summary>
        /// While true, the override drops every collection event, including Reset, so it must be
        /// cleared before the final Reset is raised.
        /// </summary>
        private bool _performingBulkUpdate;

        public BulkObservableCollection()
        {}

        public BulkObservableCollection(IEnumerable<TItem> items)
            : base(items)
        {}

        public void AddRange(IEnumerable<TItem> collection)
        {
            _performingBulkUpdate = true;
            try
            {
                foreach (var item in collection)
                {
                    base.Add(item);
                }
            }
            finally
            {
                // The flag is cleared and a Reset raised even if enumeration throws.
                _performingBulkUpdate = false;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Forces listeners to re-read the whole list; it is still dropped if raised while a bulk
        /// update is in progress.
        /// </summary>
        public void NotifyCollectionChanged()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(IEnumerable<TItem> collection)
        {
            _performingBulkUpdate = true;
            try
            {
                foreach (var item in collection)
                {
                    // Removes only the first equal item for each entry; entries not in the
                    // collection are skipped without error.
                    base.Remove(item);
                }
            }
            finally
            {
                _performingBulkUpdate = false;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void ReplaceCollection(IEnumerable<TItem> collection)
        {
            _performingBulkUpdate = true;
            // Setting the flag before Clear keeps Clear's own Reset from reaching listeners;
            // AddRange then clears the flag and raises the only Reset.
            Clear();
            AddRange(collection);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_performingBulkUpdate)
                base.OnCollectionChanged(e);
        }
    }
}
