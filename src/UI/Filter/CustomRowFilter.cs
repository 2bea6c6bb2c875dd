/*
 * Holds one listings row filter: the lookup list it targets, whether it matches rows with no item
 * from that list or rows holding one of the given items, and those items keyed by int. The two
 * public constructors choose the filter type and both hand off to the private one, which stores
 * the values.
 */
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;

namespace HomeBase.UI.Filter
{
    /// <summary>
    /// A listings row filter on catalogs or categories: either rows with none of them
    /// (UnCategorized) or rows holding one of the given items (SpecificValue).
    /// </summary>
    public class CustomRowFilter
    {
        private readonly CustomRowFilterField _filterField;
        private readonly CustomRowFilterType _filterType;
        private readonly Dictionary<int, LookupListItem> _customFilterKeys;

        /// <summary>
        /// The UnCategorized filter gets its own empty dictionary, so CustomFilterKeys is not null
        /// for it.
        /// </summary>
        public CustomRowFilter(int belravelListType)
            : this(belravelListType, CustomRowFilterType.UnCategorized, new Dictionary<int, LookupListItem>())
        {
        }

        public CustomRowFilter(int belravelListType, Dictionary<int, LookupListItem> items)
            : this(belravelListType, CustomRowFilterType.SpecificValue, items)
        {
        }

        private CustomRowFilter(int belravelListType, CustomRowFilterType filterType, Dictionary<int, LookupListItem> items)
        {
            // The cast keeps the number of belravelListType as the field value and accepts any
            // int.
            _filterField = (CustomRowFilterField)belravelListType;
            _filterType = filterType;
            // The caller's dictionary is kept by reference, so later changes to it show through
            // CustomFilterKeys.
            _customFilterKeys = items;
        }

        public CustomRowFilterField FilterField { get { return _filterField; } }

        public CustomRowFilterType FilterType { get { return _filterType; } }

        public Dictionary<int, LookupListItem> CustomFilterKeys { get { return _customFilterKeys; } }
    }
}
