using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Norlebex.MobileApps.Core.Collections
{
    /// <summary>
    /// Interface for read only observable collections
    /// </summary>
    /// <remarks>
    /// While the C# standrad covariance does not apply for the IList interface it does apply to the IReadOnlyList interface.
    /// IBulkObservableCollection does not need to support covariance since NotifyCollectionChangedEventArgs are not covariance friendly.
    /// (We can not convert a ObservableCollection&lt;Base&gt; into an ObservableCollection&lt;Derived&gt; nor can we do it visa-versa).
    /// </remarks>
    /// <typeparam name="TData">Type of the collection's items.</typeparam>
    public interface IReadOnlyObservableCollection<out TData> :
        IEnumerable<TData> , INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the number of elements in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        TData this[int index] { get; }
    }
}
