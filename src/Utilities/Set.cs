using System.Collections.Generic;

namespace HomeBase.Utilities
{
    /// <summary>
    /// An unordered collection without duplicates.
    /// </summary>
    public class Set<T> : HashSet<T>
    {
        public Set() { }
        public Set(int capacity) : base(capacity) { }
        public Set(IEnumerable<T> items) : base(items) { }
    }
}
