/*
 * Keeps, for each attribute list, the values read from an import file and the list item each
 * should become, and matches them against the model's lists before the user is asked.
 * AttemptPreMappingOfAllLists runs PreMap over six of the lists, marking values found in a list as
 * existing items and proposing standard items for others. The AllXMapped properties then report,
 * per list, whether any value still needs the user's choice. PreMap only writes mappings that are
 * still open, so selections already made through the list properties survive it.
 */
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.Conversion.ImportWizard
{
    /// <summary>
    /// Holds the attribute values read from the import file and what each is mapped to. Values
    /// that already exist as list items, or that match a standard item by name, are mapped before
    /// the wizard shows its mapping pages; only lists with unmapped values get a page.
    /// </summary>
    public class ImportListItemMappingHelper
    {
        /// <summary>
        /// The lists start empty, so before any values are stored every AllXMapped property reads
        /// true.
        /// </summary>
        private List<LookupListItemMapping> _bindingList = new List<LookupListItemMapping>();
        private List<LookupListItemMapping> _conditionList = new List<LookupListItemMapping>();
        private List<LookupListItemMapping> _jacketConditionList = new List<LookupListItemMapping>();
        private List<LookupListItemMapping> _editionList = new List<LookupListItemMapping>();
        private List<LookupListItemMapping> _printingList = new List<LookupListItemMapping>();
        private List<LookupListItemMapping> _signedList = new List<LookupListItemMapping>();
        private List<LookupListItemMapping> _fileLocationList = new List<LookupListItemMapping>();

        /// <summary>
        /// A null assignment becomes an empty list, so AllMapped and PreMap never meet a null list.
        /// </summary>
        public List<LookupListItemMapping> BindingList { get { return _bindingList; } set { _bindingList = value ?? new List<LookupListItemMapping>(); } }
        public List<LookupListItemMapping> ConditionList { get { return _conditionList; } set { _conditionList = value ?? new List<LookupListItemMapping>(); } }
        public List<LookupListItemMapping> JackedConditionList { get { return _jacketConditionList; } set { _jacketConditionList = value ?? new List<LookupListItemMapping>(); } }
        public List<LookupListItemMapping> EditionList { get { return _editionList; } set { _editionList = value ?? new List<LookupListItemMapping>(); } }
        public List<LookupListItemMapping> PrintingList { get { return _printingList; } set { _printingList = value ?? new List<LookupListItemMapping>(); } }
        public List<LookupListItemMapping> SignedList { get { return _signedList; } set { _signedList = value ?? new List<LookupListItemMapping>(); } }
        public List<LookupListItemMapping> FileLocationList { get { return _fileLocationList; } set { _fileLocationList = value ?? new List<LookupListItemMapping>(); } }

        public bool AllBindingsMapped { get { return AllMapped(_bindingList); } }
        public bool AllBookConditionsMapped { get { return AllMapped(_conditionList); } }
        public bool AllJacketConditionsMapped { get { return AllMapped(_jacketConditionList); } }
        public bool AllEditionsMapped { get { return AllMapped(_editionList); } }
        public bool AllPrintingsMapped { get { return AllMapped(_printingList); } }
        public bool AllSignaturesMapped { get { return AllMapped(_signedList); } }

        public void AttemptPreMappingOfAllLists()
        {
            PreMap(_bindingList, HomeBaseApp.Model.Lists.BindingList);
            PreMap(_conditionList, HomeBaseApp.Model.Lists.BookConditionList);
            PreMap(_jacketConditionList, HomeBaseApp.Model.Lists.JacketConditionList);
            PreMap(_editionList, HomeBaseApp.Model.Lists.EditionList);
            PreMap(_printingList, HomeBaseApp.Model.Lists.PrintingList);
            PreMap(_signedList, HomeBaseApp.Model.Lists.SignatureList);
        }

        private static bool AllMapped(List<LookupListItemMapping> mappings)
        {
            // TrueForAll gives true for an empty list; a value counts as done when it is either
            // mapped or an existing item.
            return mappings.TrueForAll(m => m.IsListItemMapped || m.IsExistingListItem);
        }

        /// <summary>
        /// An item with the same label marks the value as existing (mapped to the item, or to what
        /// the item is mapped to); otherwise a standard item whose label matches ignoring case
        /// and spaces becomes the proposed mapping.
        /// </summary>
        private static void PreMap(List<LookupListItemMapping> mappings, LookupListType listType)
        {
            // Without a list type the mappings stay exactly as they were.
            if (listType == null) return;
            foreach (LookupListItemMapping mapping in mappings)
            {
                // Values already mapped or already existing are left alone, keeping earlier
                // choices.
                if (mapping.IsListItemMapped || mapping.IsExistingListItem) continue;
                LookupListItem existing = null, standard = null;
                // One pass fills both candidates; each keeps the first item in list order that
                // matches.
                foreach (LookupListItem item in listType.ListItems)
                {
                    // If a user item "hardcover" comes before a standard "Hardcover", the value
                    // "HARDCOVER" becomes existing as the user item, and its mapping then comes
                    // from that item's Mapping.
                    if (existing == null && StringEval.IsEqualNoCase(item.Label, mapping.CustomText)) existing = item;
                    if (standard == null && item.IsBelravelOwned && StringEval.IsEqualNoCaseNoSpaces(item.Label, mapping.CustomText)) standard = item;
                }
                if (existing != null)
                {
                    mapping.SetExistingLookupListItem(existing);
                    // A standard existing item is its own mapping; a user item passes on the
                    // standard item it is already mapped to.
                    mapping.MappedBelravelAttribute = existing.IsBelravelOwned ? existing : existing.Mapping;
                }
                else if (standard != null)
                {
                    // This is only a proposal: the value is not marked as an existing item.
                    mapping.MappedBelravelAttribute = standard;
                }
            }
        }
    }
}
