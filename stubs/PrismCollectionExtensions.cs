// Stand-in for Microsoft.Practices.Prism's CollectionExtensions (Prism's AddRange on a collection),
// which no registry serves here: adds the items one by one to the end of the collection.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.Prism
{
    public static class CollectionExtensions
    {
        public static Collection<T> AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
            return collection;
        }
    }
}
