// Stand-in for Microsoft.Practices.ObjectBuilder2 (old Unity's part, not in Unity 5.x): the
// ForEach extension on sequences.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence)
                action(item);
        }
    }
}
