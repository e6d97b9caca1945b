/*
 * A list that raises property and collection change notifications and can add or remove many items
 * in one call.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace AppService.Core
{
    public interface IObservableCollection<T> : IList<T>, ICollection<T>, IEnumerable<T>, INotifyPropertyChangedEx, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> items);

        void RemoveRange(IEnumerable<T> items);
    }
}
