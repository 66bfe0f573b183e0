using System.Collections.Generic;

namespace JalriVo
{
    /// <summary>
    /// A dictionary that keeps its entries in the order they were added while none is removed;
    /// Group holds its members in one.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
