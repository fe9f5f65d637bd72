using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Norlebex.MobileApps.Core.Collections
{
    /// <summary>
    /// Bulk operations suppress per-item change events and raise a single Reset afterwards.
    /// </summary>
    public class BulkObservableCollection<TItem> : ObservableCollection<TItem>, IReadOnlyObservableCollection<TItem>, IBulkObservableCollection<TItem>
    {
        private bool _performingBulkUpdate;

        public BulkObservableCollection()
        {}

        public BulkObservableCollection(IEnumerable<TItem> items)
            : base(items)
        {}

        public void AddRange(IEnumerable<TItem> collection)
        {
            _performingBulkUpdate = true;
            foreach (var item in collection)
            {
                base.Add(item);
            }
            // If enumeration throws, the flag stays set and all later change events are
            // suppressed.
            _performingBulkUpdate = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void NotifyCollectionChanged()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(IEnumerable<TItem> collection)
        {
            _performingBulkUpdate = true;
            foreach (var item in collection)
            {
                base.Remove(item);
            }
            _performingBulkUpdate = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void ReplaceCollection(IEnumerable<TItem> collection)
        {
            // Setting the flag first suppresses the Reset from Clear; AddRange clears it and
            // raises one Reset at the end.
            _performingBulkUpdate = true;
            Clear();
            AddRange(collection);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Only CollectionChanged is suppressed; property-change notifications for Count and
            // the indexer still fire per item.
            if (!_performingBulkUpdate)
                base.OnCollectionChanged(e);
        }
    }
}
