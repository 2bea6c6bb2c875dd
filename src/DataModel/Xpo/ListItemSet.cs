/*
 * Holds a set of wrapped lookup list items and lets callers add or remove plain LookupListItem
 * objects, which it wraps first. It can also export the items as a dictionary keyed by Oid, or as
 * a comma-separated string of their labels.
 */
using System.Collections.Generic;
using HomeBase.Utilities;
using HomeBase.DomainModel;

namespace HomeBase.DataModel.Xpo
{
    public class ListItemSet : Set<HashableXpoObjectWrapper<LookupListItem>>
    {
        #region Constructors...
        public ListItemSet() { }
        public ListItemSet(int capacity) : base(capacity) { }
        public ListItemSet(Set<HashableXpoObjectWrapper<LookupListItem>> original) : base(original) { }
        public ListItemSet(ListItemSet original) : base(original) { }
        public ListItemSet(IEnumerable<HashableXpoObjectWrapper<LookupListItem>> original) : base(original) { }
        #endregion

        /// <summary>
        /// Wraps the item before adding, so whether it counts as a duplicate depends on how
        /// HashableXpoObjectWrapper compares.
        /// </summary>
        public void Add(LookupListItem item)
        {
            Add(new HashableXpoObjectWrapper<LookupListItem>(item));
        }

        public bool Remove(LookupListItem item)
        {
            return Remove(new HashableXpoObjectWrapper<LookupListItem>(item));
        }

        /// <summary>
        /// Builds a new dictionary on each call; two entries with the same Oid would make
        /// Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, LookupListItem> AsOidDictionary()
        {
            Dictionary<int, LookupListItem> dict = new Dictionary<int, LookupListItem>();

            foreach (HashableXpoObjectWrapper<LookupListItem> wrapper in this)
            {
                dict.Add(wrapper.Item.Oid, wrapper.Item);
            }

            return dict;
        }

        /// <summary>
        /// returns a comma-separated list of LookupListItem Labels
        /// </summary>
        public override string ToString()
        {
            string output = string.Empty;

            foreach (HashableXpoObjectWrapper<LookupListItem> wrapper in this)
            {
                // The separator is added only after text already exists, so labels "", "A", "B"
                // give "A, B", and an empty set gives an empty string.
                if (!string.IsNullOrEmpty(output))
                {
                    output += ", ";
                }

                output += wrapper.Item.Label;
            }

            return output;
        }
    }
}
