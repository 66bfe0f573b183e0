// Stand-in for DarkUI.Collections.ObservableList<T>, which no package registry serves. The library
// uses it as a plain List<T> (Count, indexer, foreach, GetEnumerator), so that is all it is here.
using System.Collections.Generic;

namespace DarkUI.Collections
{
    public class ObservableList<T> : List<T>
    {
    }
}
