/*
 * Keeps the application's lookup lists (list types and their items, such as conditions, bindings,
 * sizes, languages, countries, currencies and catalogs) loaded through one XPO session, and
 * answers lookups from in-memory dictionaries. Initialize binds the service to
 * DbManager.CommonDataSession, builds the list-type collections, creates the shared fake items and
 * subscribes to the EventBus. LoadCaches must run next, because every code-based and ISO-based
 * lookup reads dictionaries that only LoadCaches and RegisterNewItem fill. EventBus notices of
 * item additions and physical deletions keep the per-list code caches current. Catalog edits write
 * sort sequences or delete items inside HBTransaction scopes, then raise UpdateCatalogListEvent so
 * listeners can refresh.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

#endregion

namespace HomeBase.DomainModel
{
    /// <summary>
    /// The three fake items are static and shared by every instance, while the session,
    /// collections, caches and default items belong to each instance.
    /// </summary>
    public class LookupListService
    {
        // Lookup Lists identified by BELRAVEL Codez, negative values

        // Fakes list items for virtual (in-code) list items which are usually 
        // reported as not-specified items and sometimes caused other inconsistencies.

        public const int MAX_VENDOR_CATALOGS = 100;
        public const int MAX_LENGTH_VENDOR_CATALOGNAME = 100;
        /// <summary>
        /// Item code that SetDefaultTypes looks for in the client-type list to choose
        /// DefaultClientType.
        /// </summary>
        public const int CLIENTTYPE_DEFAULT_ABECODE = 1001;
        public const int MAX_LENGTH_LOOKUPITEM_LABEL = 200;
        public const int MAX_LENGTH_SIZE_LABEL = 50;

        /// <summary>
        /// Item code that SetDefaultTypes looks for in the listing-type list to choose
        /// DefaultListingType; the match's parent becomes BookMasterListingType.
        /// </summary>
        public const int LOOKUPLISTTYPE_DEFAULT_ABECODE = 1001;
        /// <summary>
        /// Gap between neighbouring sequence values: SortCatalogsAlpha and
        /// EnsureListTypeHasSortValues number items 0, 10, 20, and
        /// GetNextAvailableSeqNumberForListtype adds this to the last value, which leaves room to
        /// place items between others.
        /// </summary>
        public const int ITEM_SEQUENCE_INCREMENT = 10;

        /// <summary>
        /// List-type codes are matched against LookupListType.ListTypeBelravelCode; the named list
        /// properties and GetLabelForLookupListType resolve them, and only codes present in the
        /// loaded data produce a list type.
        /// </summary>
        public const int LOOKUPLIST_ABETYPECODE_PAYMENTTYPE = -22;
        public const int LOOKUPLIST_ABETYPECODE_SALESPERSON = -21;
        public const int LOOKUPLIST_ABETYPECODE_CLIENTTYPE = -20;
        public const int LOOKUPLIST_ABETYPECODE_SIZE = -13;
        public const int LOOKUPLIST_ABETYPECODE_LOCATION = -12;
        public const int LOOKUPLIST_ABETYPECODE_WEIGHTUNITS = -11;
        public const int LOOKUPLIST_ABETYPECODE_CATALOG = -10;
        public const int LOOKUPLIST_ABETYPECODE_LISTINGTYPE = -5;
        public const int LOOKUPLIST_ABETYPECODE_CATEGORY = -4;
        public const int LOOKUPLIST_ABETYPECODE_CURRENCY = -3;
        public const int LOOKUPLIST_ABETYPECODE_COUNTRY = -2;
        public const int LOOKUPLIST_ABETYPECODE_LANGUAGE = -1;

        // Lookup Lists identified by BELRAVEL Codez, positive values 
        public const int LOOKUPLIST_ABETYPECODE_BINDING = 6;
        public const int LOOKUPLIST_ABETYPECODE_EDITION = 5;
        public const int LOOKUPLIST_ABETYPECODE_PRINTING = 4;
        public const int LOOKUPLIST_ABETYPECODE_BOOK_CONDITION = 3;
        public const int LOOKUPLIST_ABETYPECODE_JACKET_CONDITION = 2;
        public const int LOOKUPLIST_ABETYPECODE_SIGNATURE = 1;

        // Standardly provided BELRAVEL weight options
        public const int WEIGHTUNITS_KG = -110;
        public const int WEIGHTUNITS_OUNCE = -120;
        public const int WEIGHTUNITS_G = -130;
        public const int WEIGHTUNITS_LB = -140;

        /// <summary>
        /// Guards creation of the three static fake items, so concurrent Initialize calls build
        /// each item once.
        /// </summary>
        private static readonly object fakeItemLock= new object();
        /// <summary>
        /// In-memory items built by MakeFakeItem in the session of the first Initialize call; they
        /// stay null until then and are never saved here.
        /// </summary>
        private static LookupListItem fakeUneditedListItem = null;
        private static LookupListItem fakeConflictedListItem = null;
        private static LookupListItem fakeUnMappedListItem = null;

        /// <summary>
        /// Backing delegate for UpdateCatalogListEvent; it is null while nobody is subscribed,
        /// which NotifyCatalogListChanged checks.
        /// </summary>
        private EventHandler _updateCatalogListEvent = null;

        /// <summary>
        /// Set in Initialize and used by every query, collection and transaction of this instance;
        /// Close disposes it and sets it to null.
        /// </summary>
        private Session session;

        /// <summary>
        /// Every list type; LoadCaches sorts it by Label and reloads it before building the caches.
        /// </summary>
        private XPCollection allLookupListTypes;
        /// <summary>
        /// Filtered view of allLookupListTypes that leaves out the label-sorted types and the
        /// catalog type.
        /// </summary>
        private XPCollection<LookupListType> lookupListTypesForOptions;
        /// <summary>
        /// Codes of list types whose items always sort by Label; null until Initialize, and
        /// SortList reads it, so sorting before Initialize throws.
        /// </summary>
        private List<int> lookupListTypeCodesNotUserSortable = null;

        /// <summary>
        /// Serializes LoadCaches and RegisterNewItem so a registration cannot interleave with a
        /// cache load.
        /// </summary>
        private readonly object loadLock = new object();
        /// <summary>
        /// Set by SetDefaultTypes; each stays null when no item carries the matching default code.
        /// </summary>
        private LookupListItem defaultClientType = null;
        private LookupListItem bookMasterListingType = null;
        private LookupListItem defaultListingType = null;

        /// <summary>
        /// ISO dictionaries keyed by the code exactly as stored on the item; the first item seen
        /// for a code wins, and GetItemByIsoCode reads them.
        /// </summary>
        private readonly Dictionary<string, LookupListItem> currencyByIso3 =
            new Dictionary<string, LookupListItem>();

        private readonly Dictionary<string, LookupListItem> languagesByIso3 =
            new Dictionary<string, LookupListItem>();

        private readonly Dictionary<string, LookupListItem> languagesByIso2 =
            new Dictionary<string, LookupListItem>();
        
        private readonly Dictionary<string, LookupListItem> countriesByIso3 =
            new Dictionary<string, LookupListItem>();

        /// <summary>
        /// Per-list map from item code to item, keyed by the LookupListType object, so a lookup
        /// needs the same instance that lookupListTypesByBelravelCode holds.
        /// </summary>
        private readonly Dictionary<LookupListType, Dictionary<int, LookupListItem>>
            lookupListsWithItemsByBelravelCode =
                new Dictionary<LookupListType, Dictionary<int, LookupListItem>>();

        /// <summary>
        /// List types by code, filled in LoadCaches; every named list property reads it and returns
        /// null before the first load.
        /// </summary>
        private readonly Dictionary<int, LookupListType> lookupListTypesByBelravelCode =
            new Dictionary<int, LookupListType>();

        /// <summary>
        /// Construction does no work; Initialize sets the instance up and must precede LoadCaches.
        /// </summary>
        public LookupListService()
        {
        }



        public void Initialize()
        {
            // List types that should not support user sorting
            lookupListTypeCodesNotUserSortable =
                new List<int>(
                    new[]
                        {
                            LOOKUPLIST_ABETYPECODE_CATEGORY,
                            LOOKUPLIST_ABETYPECODE_CURRENCY,
                            LOOKUPLIST_ABETYPECODE_LISTINGTYPE
                        }
                    );

            // Every query, collection and transaction of this instance uses this session,
            // including the ones from StartTransaction.
            session = DbManager.CommonDataSession;
            allLookupListTypes = CreateLookupListTypeCollection();

            // Matches the label-sorted types plus the catalog type; the Not() below turns it into
            // the options filter.
            CriteriaOperator filterCriteria =
                CriteriaOperator.Or(new InOperator("ListTypeBelravelCode", lookupListTypeCodesNotUserSortable.ToArray()),
                    new BinaryOperator("ListTypeBelravelCode", LOOKUPLIST_ABETYPECODE_CATALOG));

            // Filtered XPCollection over allLookupListTypes, so it follows that collection when
            // LoadCaches reloads it.
            lookupListTypesForOptions = new XPCollection<LookupListType>(allLookupListTypes, filterCriteria.Not());

            // The unlocked check skips the lock once the items exist; MakeFakeItem checks each
            // field again under the lock.
            if (fakeUneditedListItem == null)
            {
                MakeFakeItem(session);
            }

            // Listens at highest priority for list-item events so NewListener can update the
            // caches when items are added or physically deleted.
            EventBus.AddListener(EventBus.PRIORITY_HIGHEST, EventBus.EVENT_KEY_LISTITEM, NewListener);
        }

        public XPCollection ListTypes
        {
            get { return allLookupListTypes; }
        }

        public XPCollection<LookupListType> ListTypesForOptions
        {
            get { return lookupListTypesForOptions; }
        }

        public LookupListType SignatureList
        {
            // Each named list property below resolves through lookupListTypesByBelravelCode, so it
            // returns null until LoadCaches has run.
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_SIGNATURE); }
        }

        public LookupListType JacketConditionList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_JACKET_CONDITION); }
        }

        public LookupListType BookConditionList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_BOOK_CONDITION); }
        }

        public LookupListType PrintingList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_PRINTING); }
        }

        public LookupListType WeightUnitList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_WEIGHTUNITS); }
        }

        public LookupListType SizeList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_SIZE); }
        }

        public LookupListType LocationList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_LOCATION); }
        }

        public LookupListType EditionList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_EDITION); }
        }

        public LookupListType BindingList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_BINDING); }
        }

        public LookupListType LanguageList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_LANGUAGE); }
        }

        public LookupListType CountryList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_COUNTRY); }
        }

        public LookupListType CurrencyList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_CURRENCY); }
        }

        public LookupListType CategoryList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_CATEGORY); }
        }

        public LookupListType CatalogList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_CATALOG); }
        }

        public LookupListType ListingTypeList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_LISTINGTYPE); }
        }

        public LookupListType ClientTypeList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_CLIENTTYPE); }
        }

        public LookupListType PaymentTypeList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_PAYMENTTYPE); }
        }
        public LookupListType SalesPersonList
        {
            get { return getListTypeByBelravelCode(LOOKUPLIST_ABETYPECODE_SALESPERSON); }
        }

        public LookupListItem DefaultListingType
        {
            get { return defaultListingType; }
        }

        public LookupListItem BookMasterListingType
        {
            get { return bookMasterListingType; }
        }

        public LookupListItem DefaultClientType
        {
            get { return defaultClientType; }
        }

        public static LookupListItem FakeUneditedItem
        {
            // The fake items stay null until the first Initialize; MakeFakeItem shares them across
            // instances.
            get { return fakeUneditedListItem; }
        }

        public static LookupListItem FakeConflictedItem
        {
            get { return fakeConflictedListItem; }
        }

        public static LookupListItem FakeUnMappedListItem
        {
            get { return fakeUnMappedListItem; }
        }

        /// <summary>
        /// Raised through NotifyCatalogListChanged by SortCatalogsAlpha, SwapPositions and
        /// RemoveCatalog.
        /// </summary>
        public event EventHandler UpdateCatalogListEvent
        {
            add { _updateCatalogListEvent += value; }
            remove { _updateCatalogListEvent -= value; }
        }

        //  make xpbase objects
        public XPCollection CreateLookupListTypeCollection()
        {
            // Collections and objects made here are bound to this instance's session; before
            // Initialize the session is null.
            return new XPCollection(session, typeof (LookupListType));
        }


        public XPCollection CreateLookupListItemCollection()
        {
            return new XPCollection(session, typeof (LookupListItem));
        }


        public LookupListType CreateLookupListType()
        {
            return new LookupListType(session);
        }

        public LookupListItem CreateLookupListItem()
        {
            return new LookupListItem(session);
        }

        // Make a new (for now, unsaved) lookup item for a currently writable list
        public LookupListItem CreateCustomLookupListItem(LookupListType forWhatList)
        {
            // Builds an unsaved, user-owned, active leaf item with no code, parent or mapping and
            // empty texts; the caller fills Label and saves. Its sequence comes after the last
            // item, e.g. last SortSequence 30 gives 40.
            LookupListItem newItem = CreateLookupListItem();

            newItem.ListType = forWhatList;
            newItem.IsBelravelOwned = false;
            newItem.IsBelravelActive = true;
            newItem.IsLeaf = true;
            newItem.IsRoot = false;

            newItem.ItemBelravelCode = null;
            newItem.Label = "";
            newItem.Summary = "";
            newItem.Mapping = null;
            newItem.Parent = null;
            newItem.ParentItemBelravelCode = null;
            newItem.BelravelSortSequence = null;
            // This might be filled in by default callers here
            newItem.UserSortSequence = GetNextAvailableSeqNumberForListtype(forWhatList);
            return newItem;
        }

        // gettery-stuffs  for long-lived caches
        // for caches you have to call LoadCache first (so don't use these during bootstrap)
        public LookupListType getListTypeByBelravelCode(int belravelTypeCode)
        {
            // TryGetValue leaves ret null when the code is absent, so unknown codes and calls made
            // before LoadCaches both yield null.
            LookupListType ret;
            lookupListTypesByBelravelCode.TryGetValue(belravelTypeCode, out ret);
            return ret;
        }

        public bool HasExceededMaximumCatalogs()
        {
            // True at the limit as well as above it: 99 catalogs gives false, 100 gives true.
            // CatalogList is null before LoadCaches.
            return CatalogList.ListItems.Count >= MAX_VENDOR_CATALOGS;
        }
        
        /// <summary>
        /// Will do a (slow) query to the database to determine if this name should be excluded based on business rules
        /// (current implementation is to avoid item duplications).
        /// </summary>
        /// <param name="newName">Proposed new name</param>
        /// <param name="itemToExclude">Item whose idea of a  name is ok -- usually the item you're about to update.</param>
        /// <returns>False if the name is ok, otherwise true</returns>
        public bool DoesCatlogNameExistAlready(string newName,
            LookupListItem itemToExclude)
        {
            // Arguments go to the static helper in a different order: list type, excluded item,
            // then name.
            return DoesListItemNameExistAlready(CatalogList, itemToExclude, newName);
        }

        public static bool DoesListItemNameExistAlready(LookupListType listType,
            LookupListItem itemToExclude,
            string newName)
        {
            // Excluding by Oid lets an item keep its own label without counting as a duplicate;
            // itemToExclude must be non-null because its Oid is read here.
            CriteriaOperator filter =
                CriteriaOperator.And(new BinaryOperator("Label", newName),
                    new BinaryOperator("ListType", listType),
                    new BinaryOperator("Oid", itemToExclude.Oid,
                        BinaryOperatorType.NotEqual));

            // Filters the list's own item collection; any remaining match means the name is taken.
            XPCollection<LookupListItem> subset = new XPCollection<LookupListItem>(listType.ListItems, filter);

            int found = subset.Count;
            return (found != 0);
        }

        // Will get any country, language, or other type by its ISO code
        public LookupListItem GetItemByIsoCode(int listTypeBelravelCode, string isoCode)
        {
            // Null or empty codes, and codes shorter than 2 or longer than 3 characters, give null
            // before any dictionary is chosen.
            if (string.IsNullOrEmpty(isoCode))
            {
                return null;
            }

            if ((isoCode.Length < 2) || (isoCode.Length > 3))
                {return null;}

            Dictionary<string, LookupListItem> useWhichIso2Lookup=null;
            Dictionary<string, LookupListItem> useWhichIso3Lookup=null;

            // Countries and currencies have only 3-letter maps; any other list-type code leaves
            // both maps null, so the lookup returns null.
            if (listTypeBelravelCode == LOOKUPLIST_ABETYPECODE_COUNTRY)    {
                useWhichIso2Lookup=null;
                useWhichIso3Lookup=countriesByIso3;
            }   else if (listTypeBelravelCode == LOOKUPLIST_ABETYPECODE_CURRENCY) {
                useWhichIso2Lookup=null;
                useWhichIso3Lookup=currencyByIso3;
            }   else if (listTypeBelravelCode == LOOKUPLIST_ABETYPECODE_LANGUAGE)    {
                useWhichIso2Lookup=languagesByIso2;
                useWhichIso3Lookup=languagesByIso3;
                // Only language codes are lowercased; country and currency codes must match the
                // stored case exactly.
                isoCode=isoCode.ToLower();
            }

            // Length picks the map: language "de" reads languagesByIso2, "DEU" becomes "deu" and
            // reads languagesByIso3, and country "US" finds the 2-letter map null and returns
            // null.
            var applyLookup = (isoCode.Length==3 ? useWhichIso3Lookup : useWhichIso2Lookup);
            LookupListItem found;
            if (applyLookup != null && applyLookup.TryGetValue(isoCode, out found))
            {
                return found;
            }
            else
            {
                return null;
            }
        }

        public LookupListItem GetItemByBelravelCode(int listTypeBelravelCode, string itemBelravelCodeString)
        {
            // HasValue is the string extension used across this class. A non-numeric string such
            // as "12a" makes Convert.ToInt32 throw FormatException, and the catch turns that, or
            // any other failure in the lookup, into null.
            if (itemBelravelCodeString.HasValue())
            {
                try
                {
                    int itemBelravelCode = Convert.ToInt32(itemBelravelCodeString);
                    return GetItemByBelravelCode(getListTypeByBelravelCode(listTypeBelravelCode), itemBelravelCode);
                }
                catch (Exception)
                {
                    return null;
                }
            } else return null;
        }


        /// <summary>
        /// Resolves the list type from the cache and passes it on; an unknown list-type code passes
        /// null.
        /// </summary>
        public virtual LookupListItem GetItemByBelravelCode(int listTypeBelravelCode, int itemBelravelCode)
        {
            return GetItemByBelravelCode(getListTypeByBelravelCode(listTypeBelravelCode), itemBelravelCode);
        }

        // Search local in-memory cache for list type
        public LookupListItem GetItemByBelravelCode(LookupListType ofType, int itemBelravelCode)
        {
            // ofType must be non-null, because the dictionary rejects a null key; a list type that
            // is not cached, or a code missing from its list, gives null.
            Dictionary<int, LookupListItem> forThisList;
            if (lookupListsWithItemsByBelravelCode.TryGetValue(ofType, out forThisList))
            {
                LookupListItem item;
                if (forThisList.TryGetValue(itemBelravelCode, out item))
                {
                    return item;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        // after you call addnew against a LookupListItem, you should usually call this registering function to 
        // disambiguate the in-memory world
        public void RegisterNewItem(LookupListType oneType, LookupListItem newItem)
        {
            // Holds the same lock as LoadCaches so a registration cannot slip into a half-built
            // cache.
            lock (loadLock)
            {
                Dictionary<int, LookupListItem> oneListCache;
                // A list type that is not cached yet gets no code entry, but its ISO dictionaries
                // are still updated below.
                if (lookupListsWithItemsByBelravelCode.TryGetValue(oneType, out oneListCache))
                {
                    // Items without a code are skipped, and an existing code keeps the item that
                    // was registered first.
                    if ((newItem.ItemBelravelCode.HasValue) && (!oneListCache.ContainsKey(newItem.ItemBelravelCode.Value)))
                    {
                        oneListCache.Add(newItem.ItemBelravelCode.Value, newItem);
                    }
                }

                AddItemToIsoLookupLists(oneType, newItem);
            }
        }

        /// <summary>
        /// Adds the item to the ISO maps of its list type with first-wins on duplicates: countries
        /// and currencies by 3-letter code, languages by both codes; other list types are ignored.
        /// </summary>
        private void AddItemToIsoLookupLists(LookupListType oneType, LookupListItem newItem)
        {
            if (oneType.ListTypeBelravelCode == LOOKUPLIST_ABETYPECODE_COUNTRY)
            {
                if (newItem.ItemIsoCode3.HasValue() &&
                    (!countriesByIso3.ContainsKey(newItem.ItemIsoCode3)))
                {
                    countriesByIso3.Add(newItem.ItemIsoCode3, newItem);
                }
            }
            else if (oneType.ListTypeBelravelCode == LOOKUPLIST_ABETYPECODE_CURRENCY)
            {
                if (newItem.ItemIsoCode3.HasValue() &&
                    (!currencyByIso3.ContainsKey(newItem.ItemIsoCode3)))
                {
                    currencyByIso3.Add(newItem.ItemIsoCode3, newItem);
                }
            }
            else if (oneType.ListTypeBelravelCode == LOOKUPLIST_ABETYPECODE_LANGUAGE)
            {
                if (newItem.ItemIsoCode2.HasValue() &&
                    (!languagesByIso2.ContainsKey(newItem.ItemIsoCode2)))
                {
                    languagesByIso2.Add(newItem.ItemIsoCode2, newItem);
                }

                if (newItem.ItemIsoCode3.HasValue() &&
                    (!languagesByIso3.ContainsKey(newItem.ItemIsoCode3)))
                {
                    languagesByIso3.Add(newItem.ItemIsoCode3, newItem);
                }
            }
        }

        /// <summary>
        /// Touches only the per-list code cache; the item's entries in the ISO dictionaries remain.
        /// Items without a code, or of an uncached list type, leave everything as is.
        /// </summary>
        public void UnRegisterItem(LookupListType oneType, LookupListItem item)
        {
            Dictionary<int, LookupListItem> oneListCache;
            if (lookupListsWithItemsByBelravelCode.TryGetValue(oneType, out oneListCache))
            {
                if (item.ItemBelravelCode.HasValue)
                {
                    oneListCache.Remove(item.ItemBelravelCode.Value);
                }
            }
        }


        public LookupListItem GetCountryByCountryName(string countryName)
        {
            // CountryList is null before LoadCaches, and the helper then returns null.
            return GetListItemByName(CountryList, countryName);
        }

        public LookupListItem GetBindingTypeByName(string bindingTypeName)
        {
            return GetListItemByName(BindingList, bindingTypeName);
        }

        /// <summary>
        /// Linear scan with a case-insensitive label comparison; the first match wins. An empty
        /// name or a null list type gives null.
        /// </summary>
        private static LookupListItem GetListItemByName(LookupListType listType, string listItemName)
        {
            if (listItemName.HasValue())
            {
                if (listType != null)
                {
                    foreach (LookupListItem item in listType.ListItems)
                    {
                        if (StringEval.IsEqualNoCase(item.Label, listItemName))
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resets all three defaults first, so after a reload none keeps a value from an item that
        /// no longer carries the default code.
        /// </summary>
        public void SetDefaultTypes()
        {
            defaultListingType = null;
            bookMasterListingType = null;
            defaultClientType = null;

            // Every listing-type item is checked, so if several carry the default code the last
            // one wins; a top-level default leaves BookMasterListingType null.
            foreach (LookupListItem x in ListingTypeList.ListItems)
            {
                LookupListItem rootLevelItem = x;
                if (rootLevelItem.ItemBelravelCode == LOOKUPLISTTYPE_DEFAULT_ABECODE)
                {
                    defaultListingType = rootLevelItem;
                    // Hands the default to BookLikeThing as well, so both places hold the same
                    // item.
                    BookLikeThing.SetDefaultListingType(defaultListingType);
                    bookMasterListingType = rootLevelItem.Parent;
                }
            }

            // Same scan for client types: the last item with the default client code becomes
            // DefaultClientType and is handed to Client.
            foreach (LookupListItem x in ClientTypeList.ListItems)
            {
                LookupListItem rootLevelItem = x;
                if (rootLevelItem.ItemBelravelCode == CLIENTTYPE_DEFAULT_ABECODE)
                {
                    defaultClientType = rootLevelItem;
                    Client.SetDefaultClientType(defaultClientType);
                }
            }
        }

        /// <summary>
        /// Only items directly in each list type's ListItems that report children are resorted;
        /// ReSortChildren orders their children.
        /// </summary>
        public void SortChildElements()
        {
            foreach (LookupListType x in ListTypes)
            {
                LookupListType listType = x;

                foreach (LookupListItem rootLevelItem in listType.ListItems)
                {
                    if (rootLevelItem.HasChildren)
                    {
                        rootLevelItem.ReSortChildren();
                    }
                }
            }
        }

        /// <summary>
        /// Runs entirely under loadLock. Inside one transaction it sorts and reloads the list
        /// types, then for each type registers it by code, loads and sorts its items and builds the
        /// code map. After the commit it sets defaults, sorts children, fills the ISO maps and
        /// writes translations, in that order, because each step reads the caches built before it.
        /// </summary>
        public void LoadCaches()
        {
            lock (loadLock)
            {
                using (HBTransaction t = new HBTransaction(session))
                {
                    // Sorting is applied before Reload so the types come back ordered by label.
                    SortingCollection s = new SortingCollection();
                    s.Add(new SortProperty("Label", SortingDirection.Ascending));
                    allLookupListTypes.Sorting = s;
                    allLookupListTypes.Reload();

                    foreach (LookupListType xl in allLookupListTypes)
                    {
                        // Add throws on a list type code that is already present. The cache
                        // dictionaries must be empty before loading, which ReloadCache ensures by
                        // clearing them first. ListTypeBelravelCode must be non-null for every list
                        // type.
                        lookupListTypesByBelravelCode.Add(xl.ListTypeBelravelCode.Value, xl);
                        // Load fetches the items now, inside the transaction, before they are
                        // sorted and indexed.
                        xl.ListItems.Load();
                        SortListType(xl);

                        Dictionary<int, LookupListItem> itemsByBelravelCode = CreateItemsByBelravelCodeLookupForList(xl.ListItems);

                        lookupListsWithItemsByBelravelCode.Add(xl, itemsByBelravelCode);
                    }
                    t.Commit();
                }
                // SetDefaultTypes reads ListingTypeList and ClientTypeList from the dictionary
                // just filled; run earlier, those would be null and the loops would throw.
                SetDefaultTypes();
                SortChildElements();
                // Needs LanguageList, CurrencyList and CountryList from the filled cache.
                AddItemsToIsoLookups();
                // Writes the translated labels on every load, after the caches are complete.
                AddMissingTranslations();
            }
        }

        /// <summary>
        /// Skips items without a code and keeps the first item for a repeated code: codes 3, 3,
        /// null, 7 give a map of two entries, 3 holding the first item.
        /// </summary>
        private static Dictionary<int, LookupListItem> CreateItemsByBelravelCodeLookupForList(IEnumerable<LookupListItem> listItems)
        {
            Dictionary<int, LookupListItem> itemsByBelravelCode = new Dictionary<int, LookupListItem>();
            foreach (LookupListItem item in listItems)
            {
                if (item.ItemBelravelCode.HasValue && !itemsByBelravelCode.ContainsKey(item.ItemBelravelCode.Value))
                {
                    itemsByBelravelCode.Add(item.ItemBelravelCode.Value, item);
                }
            }
            return itemsByBelravelCode;
        }

        /// <summary>
        /// First item wins on a repeated code. Languages are indexed by both codes, currencies and
        /// countries by the 3-letter code only; ReloadCache empties the maps before this runs
        /// again.
        /// </summary>
        private void AddItemsToIsoLookups()
        {
            foreach (LookupListItem langX in LanguageList.ListItems)
            {
                if (langX.ItemIsoCode2.HasValue() &&
                    (!languagesByIso2.ContainsKey(langX.ItemIsoCode2)))
                {
                    languagesByIso2.Add(langX.ItemIsoCode2, langX);
                }
                if (langX.ItemIsoCode3.HasValue() &&
                    (!languagesByIso3.ContainsKey(langX.ItemIsoCode3)))
                {
                    languagesByIso3.Add(langX.ItemIsoCode3, langX);
                }
            }

            foreach (LookupListItem curX in
                CurrencyList.ListItems)
            {
                if (curX.ItemIsoCode3.HasValue() &&
                    (!currencyByIso3.ContainsKey(curX.ItemIsoCode3)))
                {
                    currencyByIso3.Add(curX.ItemIsoCode3, curX);
                }
            }

            foreach (LookupListItem cntX in
                CountryList.ListItems)
            {
                if (cntX.ItemIsoCode3.HasValue() &&
                    (!countriesByIso3.ContainsKey(cntX.ItemIsoCode3)))
                {
                    countriesByIso3.Add(cntX.ItemIsoCode3, cntX);
                }
            }
        }

        /// <summary>
        /// Each call looks up an item by Oid key and writes the resource text into the label field
        /// of the current UI language; keys with no item are skipped, and one commit covers all
        /// writes.
        /// </summary>
        private void AddMissingTranslations()
        {
            using (HBTransaction transcode = StartTransaction())
            {
                AddLocalizedLabelForListItem(4408, LookupListItems.weight_kg);
                AddLocalizedLabelForListItem(4409, LookupListItems.weight_ounce);
                AddLocalizedLabelForListItem(4410, LookupListItems.weight_g);
                AddLocalizedLabelForListItem(4411, LookupListItems.weight_lb);
                AddLocalizedLabelForListItem(4412, LookupListItems.customer_onlinecustomer);
                AddLocalizedLabelForListItem(4413, LookupListItems.customer_customer);
                AddLocalizedLabelForListItem(4414, LookupListItems.customer_instore);
                AddLocalizedLabelForListItem(4415, LookupListItems.customer_soltebex);
                AddLocalizedLabelForListItem(4416, LookupListItems.size_atlasfolio);
                AddLocalizedLabelForListItem(4417, LookupListItems.size_48mo);
                AddLocalizedLabelForListItem(4418, LookupListItems.size_16mo);
                AddLocalizedLabelForListItem(4419, LookupListItems.size_12mo);
                AddLocalizedLabelForListItem(4420, LookupListItems.size_64mo);
                AddLocalizedLabelForListItem(4421, LookupListItems.size_doubleelephant);
                AddLocalizedLabelForListItem(4422, LookupListItems.size_8vo);
                AddLocalizedLabelForListItem(4423, LookupListItems.size_4to);
                AddLocalizedLabelForListItem(4424, LookupListItems.size_elephantfolio);
                AddLocalizedLabelForListItem(4425, LookupListItems.size_32mo);
                AddLocalizedLabelForListItem(4426, LookupListItems.size_24mo);
                AddLocalizedLabelForListItem(4427, LookupListItems.size_folio);
                transcode.Commit();
            }
        }

        /// <summary>
        /// Clears all six dictionaries so the Add calls in LoadCaches meet no existing keys; the
        /// collections, session and fake items are kept.
        /// </summary>
        public void ReloadCache()
        {
            lookupListTypesByBelravelCode.Clear();
            lookupListsWithItemsByBelravelCode.Clear();
            currencyByIso3.Clear();
            languagesByIso3.Clear();
            languagesByIso2.Clear();
            countriesByIso3.Clear();

            LoadCaches();
        }


        private void SortListType(LookupListType lookupListType)
        {
            SortList(lookupListType.ListItems, lookupListType);
        }

        /// <summary>
        /// Only sets the Sorting of the given collection. It serves both a list type's full item
        /// collection and filtered views such as the root items, e.g. categories sort by Label and
        /// catalogs by SortSequence.
        /// </summary>
        private void SortList(XPBaseCollection listToSort, LookupListType listType)
        {
            SortingCollection s = new SortingCollection();
            // Lists sorted only by label ignore the user sequence. All other lists follow
            // SortSequence. ListTypeBelravelCode must be set, and Initialize must run first, or the
            // lookup throws.
            if (lookupListTypeCodesNotUserSortable.Contains(listType.ListTypeBelravelCode.Value))
            {
                s.Add(new SortProperty("Label", SortingDirection.Ascending));
            } else {
                s.Add(new SortProperty("SortSequence", SortingDirection.Ascending));
            }

            // Assigning replaces any earlier sorting, such as the Label sort that
            // SortCatalogsAlpha puts on the catalog collection.
            listToSort.Sorting = s;
        }

        /// <summary>
        /// Renumbers catalogs by label as 0, 10, 20 and saves each one: with sortAtoZ false,
        /// "Atlas", "Maps", "Zines" get Zines 0, Maps 10, Atlas 20.
        /// </summary>
        public void SortCatalogsAlpha(bool sortAtoZ)
        {
            using (HBTransaction t = StartTransaction())
            {
                SortingCollection s = new SortingCollection();
                s.Add(new SortProperty("Label", sortAtoZ ? SortingDirection.Ascending : SortingDirection.Descending));
                XPCollection<LookupListItem> reordered = CatalogList.ListItems;
                reordered.Sorting = s;

                int unspecifiedInSortOrder = 0;
                foreach (LookupListItem item in reordered)
                {
                    item.UserSortSequence = unspecifiedInSortOrder;
                    item.Save();
                    unspecifiedInSortOrder += ITEM_SEQUENCE_INCREMENT;
                }

                t.Commit();
                // After the commit, the sequence sort replaces the Label sort so the list follows
                // the new numbers, then listeners are told.
                SortListType(CatalogList);
                NotifyCatalogListChanged();
            }
        }

        /// <summary>
        /// Refreshes the list type first and then its items, and reapplies the sort so the order
        /// follows the list-type rule.
        /// </summary>
        public void ReloadList(LookupListType lookupListType)
        {
            lookupListType.Reload();
            lookupListType.ListItems.Reload();
            SortListType(lookupListType);
        }

        // getters and manipulators
        public HBTransaction StartTransaction()
        {
            // Transactions are bound to this instance's session, so the objects they commit must
            // belong to it.
            return new HBTransaction(session);
        }

        /// <summary>
        /// A second call does nothing because the session is already null; the session disposed
        /// here is the one Initialize took from DbManager.CommonDataSession.
        /// </summary>
        public void Close()
        {
            if (session != null)
            {
                session.Dispose();
                session = null;
            }
        }

        public void Dispose()
        {
            Close();
        }



        /// <summary>
        /// Calls the subscribers synchronously on the calling thread; with no subscribers nothing
        /// happens.
        /// </summary>
        public void NotifyCatalogListChanged()
        {
            if (_updateCatalogListEvent != null)
            {
                _updateCatalogListEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Filters the list's items to those without a parent, sorts them by the list-type rule and
        /// wraps them read-only.
        /// </summary>
        public ReadOnlyCollection<LookupListItem> GetRootLevelItems(LookupListType lookupListType)
        {
            CriteriaOperator filter =
                new UnaryOperator(UnaryOperatorType.IsNull, "Parent");

            XPCollection<LookupListItem> rootItems = new XPCollection<LookupListItem>(lookupListType.ListItems, filter);
            SortList(rootItems, lookupListType);

            return new ReadOnlyCollection<LookupListItem>(rootItems);
        }


        /// <summary>
        /// Exchanges the effective sequences by writing UserSortSequence: A at 20 and B at 40
        /// become A 40 and B 20.
        /// </summary>
        public void SwapPositions(LookupListItem itemToMove, LookupListItem itemToSwapWith)
        {
            using (HBTransaction t = StartTransaction())
            {
                // Both values are read before either is written, so the second assignment still
                // sees the original sequence.
                int itemToMoveSeq = itemToSwapWith.SortSequence;
                itemToSwapWith.UserSortSequence = itemToMove.SortSequence;
                itemToMove.UserSortSequence = itemToMoveSeq;

                itemToSwapWith.Save();
                itemToMove.Save();

                // Child items are reordered within their parent; top-level items by resorting the
                // whole list.
                if (itemToMove.Parent != null)
                {
                    itemToMove.Parent.ReSortChildren();
                }
                else
                {
                    SortListType(itemToMove.ListType);
                }

                t.Commit();
            }

            // Listeners are notified after the commit, whatever list the items belong to.
            NotifyCatalogListChanged();
        }


        /// <summary>
        /// Only DataChangeEvents on LookupListItems matter: additions are registered and physical
        /// deletions unregistered, while updates and logical deletes or undeletes leave the caches
        /// unchanged.
        /// </summary>
        private void NewListener(BaseEvent firedEvent)
        {
            if (firedEvent is DataChangeEvent)
            {
                DataChangeEvent dcEvent = firedEvent as DataChangeEvent;
                if (dcEvent.AffectedObject is LookupListItem)
                {
                    LookupListItem affectedLookupItem = dcEvent.AffectedObject as LookupListItem;
                    switch (dcEvent.ChangeType)
                    {
                        case DataChangeEvent.ChangeStates.Added:
                            RegisterNewItem(affectedLookupItem.ListType, affectedLookupItem);
                            break;
                        case DataChangeEvent.ChangeStates.Updated:
                            break;
                        case DataChangeEvent.ChangeStates.LogicalDelete:
                            break;
                        case DataChangeEvent.ChangeStates.LogicalUnDelete:
                            break;
                        case DataChangeEvent.ChangeStates.PhysicalDelete:
                            UnRegisterItem(affectedLookupItem.ListType, affectedLookupItem);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Prefixes parent labels up to but not including the first root ancestor. With "Maps"
        /// under "Europe" under root "Geography", compact gives "Europe-&gt;Maps" and otherwise
        /// "Europe -&gt; Maps".
        /// </summary>
        public static string GetFullName(LookupListItem item, bool compact)
        {
            string rtEquiv = item.Label;

            for (LookupListItem parent = item.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.IsRoot)
                {
                    break;
                }
                else if (compact)
                {
                    rtEquiv = parent.Label + "->" + rtEquiv;
                }
                else
                {
                    rtEquiv = parent.Label + " -> " + rtEquiv;
                }
            }

            return rtEquiv;
        }

        /// <summary>
        /// These four checks compare with the lists held by HomeBaseApp.Model.Lists, not with this
        /// instance's lists.
        /// </summary>
        public static bool IsCatalogListItem(LookupListItem item)
        {
            return item.ListType == HomeBaseApp.Model.Lists.CatalogList;
        }

        public static bool IsCatalogListType(LookupListType itemType)
        {
            return itemType == HomeBaseApp.Model.Lists.CatalogList;
        }

        public static bool IsCategoryListItem(LookupListItem item)
        {
            return item.ListType == HomeBaseApp.Model.Lists.CategoryList;
        }

        public static bool IsCategoryListType(LookupListType itemType)
        {
            return itemType == HomeBaseApp.Model.Lists.CategoryList;
        }

        // For a three-character ISO code as used by ISO 639-3 and ISO 4217, standard currency and language code systems
        // effectively make an abecode from the iso code by considering it to be a base 26 number (since only
        // letters are used)
        public static int MakeBelravelCodeFromIso3(string iso3)
        {
            // convert string and lowercase it in case we got uppercase
            iso3 = iso3.ToLower();
            // Reads the first three characters as base-26 digits: "eng" gives 4*676 + 13*26 + 6 =
            // 3048; letters a to z span 0 to 17575. The string must be non-null with at least
            // three characters, and any further characters are ignored.
            int rtEquiv = ((iso3[0] - 'a') * 26 * 26) +
                          ((iso3[1] - 'a') * 26) +
                           (iso3[2] - 'a');
            return rtEquiv;
        }

        /// <summary>
        /// Builds each missing fake item under the lock: an in-memory, active, owned, non-root leaf
        /// with a negative Oid and a resource label. Each field is checked on its own, so only the
        /// missing items are made.
        /// </summary>
        private static void MakeFakeItem(Session session)
        {
            lock (fakeItemLock)
            {
                if (fakeUneditedListItem == null)
                {
                    LookupListItem inMemoryItem = new LookupListItem(session);
                    inMemoryItem.Oid = -99;
                    inMemoryItem.Label = DisplayMessages.FieldAdapter_NotSpecified;
                    inMemoryItem.IsBelravelActive = true;
                    inMemoryItem.IsBelravelOwned = true;
                    inMemoryItem.IsRoot = false;
                    inMemoryItem.IsLeaf = true;
                    fakeUneditedListItem = inMemoryItem;
                }

                if (fakeConflictedListItem == null)
                {
                    LookupListItem inMemoryItem = new LookupListItem(session);
                    inMemoryItem.Oid = -97;
                    inMemoryItem.Label = UserInterface.LookupList_Unedited;
                    inMemoryItem.IsBelravelActive = true;
                    inMemoryItem.IsBelravelOwned = true;
                    inMemoryItem.IsRoot = false;
                    inMemoryItem.IsLeaf = true;
                    fakeConflictedListItem = inMemoryItem;
                }

                if (fakeUnMappedListItem == null)
                {
                    LookupListItem inMemoryItem = new LookupListItem(session);
                    inMemoryItem.Oid = -98;
                    inMemoryItem.Label = UserInterface.ListItem_NotMapped;
                    inMemoryItem.IsBelravelActive = true;
                    inMemoryItem.IsBelravelOwned = true;
                    inMemoryItem.IsRoot = false;
                    inMemoryItem.IsLeaf = true;
                    fakeUnMappedListItem = inMemoryItem;
                }
            }
        }

        /// <summary>
        /// Listings are detached from the catalog first, before the transaction that deletes it.
        /// </summary>
        public void RemoveCatalog(LookupListItem catalogItem)
        {
            HomeBaseApp.Model.Listings.RemoveAllListingsFromLookupListItem(catalogItem);

            using (HBTransaction t = StartTransaction())
            {
                // The item is detached from its parent before deletion so the parent no longer
                // lists it.
                if (catalogItem.Parent != null)
                {
                    catalogItem.Parent.RemoveChild(catalogItem);
                }
                t.CurrentSession.Delete(catalogItem);
                CatalogList.ListItems.Remove(catalogItem);

                t.Commit();
                // Deleted objects are purged only after the commit has succeeded.
                t.CurrentSession.PurgeDeletedObjects();
            }
            // Reloading re-reads the catalog list from the database and reapplies its sort before
            // listeners are notified.
            ReloadList(CatalogList);
            NotifyCatalogListChanged();
        }

        public ICollection<LookupListItem> GetCatalogsForExport(DateTime changedSinceDate)
        {
            // The date is inclusive: a catalog updated exactly at changedSinceDate is exported.
            CriteriaOperator filter = new BinaryOperator("TrackUpdated", changedSinceDate, BinaryOperatorType.GreaterOrEqual);
            return new XPCollection<LookupListItem>(CatalogList.ListItems, filter);
        }

        public ICollection<LookupListItem> GetCatalogsForExport()
        {
            // Returns the live catalog collection itself, not a copy.
            return CatalogList.ListItems;
        }

        public void DeleteAttribute(LookupListItem lookupItem)
        {
            // Items owned by BELRAVEL are never deleted, and a null item is ignored.
            if ((lookupItem == null) || lookupItem.IsBelravelOwned)
            {
                return;
            }

            // An item with no list type is left untouched.
            LookupListType listType = lookupItem.ListType;
            if (listType != null)
            {
                using (HBTransaction t = StartTransaction())
                {
                    // References from listings, clients and wants are removed in the same
                    // transaction as the deletion.
                    HomeBaseApp.Model.Listings.RemoveAttributeFromItems(lookupItem);
                    HomeBaseApp.Model.Clients.RemoveAttributeFromItems(lookupItem);
                    HomeBaseApp.Model.Wants.RemoveAttributeFromItems(lookupItem);

                    lookupItem.Delete();
                    t.Commit();
                }

                // The list is reloaded after the commit so its items and order reflect the
                // deletion.
                ReloadList(listType);
            }
        }

        public List<int> GetListingIdsForAssociations(int oidOfAssociation)
        {
            // Queries the link objects whose AssocListItem has the given Oid, through this
            // instance's session, on every call.
            BinaryOperator filter = new BinaryOperator(String.Format("{0}.{1}",
                "AssocListItem", "Oid"), oidOfAssociation);

            XPCollection<ListingToLookupItem> associations =
                new XPCollection<ListingToLookupItem>(session, filter);

            List<int> foundListings = new List<int>();
            foreach (ListingToLookupItem link in associations)
            {
                // One entry per link, so a listing linked several times appears several times.
                foundListings.Add(link.AssocListing.Oid);
            }
            return foundListings;
        }

        public LookupListItem GetDefaultLanguage()
        {
            // Goes through GetItemByIsoCode, which lowercases the language code and returns null
            // for codes that are null, empty, or not 2 or 3 characters long.
            return GetItemByIsoCode(LOOKUPLIST_ABETYPECODE_LANGUAGE,
                HomeBaseApp.Model.CurrentLanguageIso3);
        }

        public static string GetLabelForLanguage(LookupListItem listItem)
        {
            // The current UI language picks the field: "fr" reads Label_FR and unlisted ones such
            // as "ja" read Label_EN; an empty value falls back to the other labels.
            string currentLanguage = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string rtEquiv = listItem.GetMemberValue(GetListItemLabelFieldForISO(currentLanguage)).GetStringOrNull();
            if (StringEval.IsEmpty(rtEquiv))
            {
                rtEquiv = TryGettingLabelInOtherLanguages(listItem);
            }
            return rtEquiv;
        }

        private static string TryGettingLabelInOtherLanguages(LookupListItem listItem)
        {
            // Fallback order is English, French, German, Spanish, Italian; the first non-empty
            // label wins, and none gives String.Empty.
            string[] _potentialLabelSources = new[]
            {"Label_EN", "Label_FR",
                "Label_DE", "Label_ES",
                "Label_IT"
            };

            foreach (string potentialLabelSource in _potentialLabelSources)
            {
                string luckyGuess = listItem.GetMemberValue(potentialLabelSource).GetStringOrNull();
                if (StringEval.HasValue(luckyGuess))
                {
                    return luckyGuess;
                }
            }

            return String.Empty;
        }




        public static void SetLabelForLanguage(LookupListItem listItem, string newValue)
        {
            // Writes only the field of the current UI language; languages without a field write
            // Label_EN.
            string twoLetterISOLanguageName = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            listItem.SetMemberValue(GetListItemLabelFieldForISO(twoLetterISOLanguageName), newValue);
        }


        public static void SetLabelForLanguage(LookupListItem listItem, string newLabel, string languageCode)
        {
            // Accepts names such as "fr-CA" or "fr" and uses the two-letter part, so both write
            // Label_FR; CreateSpecificCulture throws for names it does not know.
            var langcode = System.Globalization.CultureInfo.CreateSpecificCulture(languageCode);
            listItem.SetMemberValue(GetListItemLabelFieldForISO(langcode.TwoLetterISOLanguageName),
                newLabel);
        }

        /// <summary>
        /// Get the db field name in LookupListItem for specified two letter language code. Defaults
        /// to English field if the argument passed is not known to this app version.
        /// </summary>
        /// <param name="twoLetterLanguageISO"></param>
        /// <returns></returns>
        private static string GetListItemLabelFieldForISO(string twoLetterLanguageISO)
        {
            // Uppercasing makes "fr" and "FR" match the same case; a null argument throws here.
            switch (twoLetterLanguageISO.ToUpper())
            {
                case "EN":
                    return "Label_EN";
                case "FR":
                    return "Label_FR";
                case "ES":
                    return "Label_ES";
                case "DE":
                    return "Label_DE";
                case "IT":
                    return "Label_IT";
                default:
                    return "Label_EN";
            }
        }


        /// <summary>
        /// Looks the item up by Oid key in DbManager.CommonDataSession; a missing key changes
        /// nothing. The text goes into the current UI language field, saved without touching the
        /// update date, inside whatever transaction the caller holds.
        /// </summary>
        public static void AddLocalizedLabelForListItem(int listItemOid, string newLocalizedText)
        {
            LookupListItem li = (LookupListItem)DbManager.CommonDataSession.GetObjectByKey(typeof(LookupListItem), listItemOid);
            if (li != null)
            {
                SetLabelForLanguage(li, newLocalizedText);
                li.SaveWithoutDateUpdate();
            }
        }

        /// <summary>
        /// A null list type or a null code gives string.Empty, as does any code outside the
        /// list-type constants; each of the eighteen constants maps to its resource label.
        /// </summary>
        public static string GetLabelForLookupListType(LookupListType listType)
        {
            if (listType == null || listType.ListTypeBelravelCode == null)
            {
                return string.Empty;
            }
            switch (listType.ListTypeBelravelCode.Value)
            {
                case LookupListService.LOOKUPLIST_ABETYPECODE_PAYMENTTYPE:
                    return UserInterface.LookupListType_PaymentType;
                case LookupListService.LOOKUPLIST_ABETYPECODE_SALESPERSON:
                    return UserInterface.LookupListType_Salesperson;
                case LookupListService.LOOKUPLIST_ABETYPECODE_CLIENTTYPE:
                    return UserInterface.LookupListType_ClientType;
                case LookupListService.LOOKUPLIST_ABETYPECODE_SIZE:
                    return UserInterface.LookupListType_Size;
                case LookupListService.LOOKUPLIST_ABETYPECODE_LOCATION:
                    return UserInterface.LookupListType_InventoryLocation;
                case LookupListService.LOOKUPLIST_ABETYPECODE_WEIGHTUNITS:
                    return UserInterface.LookupListType_WeightUnits;
                case LookupListService.LOOKUPLIST_ABETYPECODE_CATALOG:
                    return UserInterface.LookupListType_Catalog;
                case LookupListService.LOOKUPLIST_ABETYPECODE_LISTINGTYPE:
                    return UserInterface.LookupListType_ListingType;
                case LookupListService.LOOKUPLIST_ABETYPECODE_CATEGORY:
                    return UserInterface.LookupListType_Category;
                case LookupListService.LOOKUPLIST_ABETYPECODE_CURRENCY:
                    return UserInterface.LookupListType_Currency;
                case LookupListService.LOOKUPLIST_ABETYPECODE_COUNTRY:
                    return UserInterface.LookupListType_Country;
                case LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE:
                    return UserInterface.LookupListType_Language;

                case LookupListService.LOOKUPLIST_ABETYPECODE_BINDING:
                    return UserInterface.LookupListType_BindingType;
                case LookupListService.LOOKUPLIST_ABETYPECODE_EDITION:
                    return UserInterface.LookupListType_Edition;
                case LookupListService.LOOKUPLIST_ABETYPECODE_PRINTING:
                    return UserInterface.LookupListType_Printing;
                case LookupListService.LOOKUPLIST_ABETYPECODE_BOOK_CONDITION:
                    return UserInterface.LookupListType_BookCondition;
                case LookupListService.LOOKUPLIST_ABETYPECODE_JACKET_CONDITION:
                    return UserInterface.LookupListType_JacketCondition;
                case LookupListService.LOOKUPLIST_ABETYPECODE_SIGNATURE:
                    return UserInterface.LookupListType_SignatureType;
                default:
                    return string.Empty;
            }
        }

        // Looks up an item by key, not by its BELRAVEL Code
        public LookupListItem GetByOid(int oidOfItem)
        {
            // A missing key, or an object of another type, comes back as null through the as-cast.
            return session.GetObjectByKey(typeof(LookupListItem), oidOfItem) as LookupListItem;
        }

        /// <summary>
        /// User-owned items from the signature, book-condition, jacket-condition, edition and
        /// printing lists, matched through the ListType.ListTypeBelravelCode path.
        /// </summary>
        public XPCollection<LookupListItem> GetAllLookupListItemsForMappingReport()
        {
            InOperator filterByCodes = new InOperator(String.Format("{0}.{1}",
                "ListType", "ListTypeBelravelCode"),
                    new int[] { 
                        LookupListService.LOOKUPLIST_ABETYPECODE_SIGNATURE, 
                        LookupListService.LOOKUPLIST_ABETYPECODE_BOOK_CONDITION,
                        LookupListService.LOOKUPLIST_ABETYPECODE_JACKET_CONDITION,
                        LookupListService.LOOKUPLIST_ABETYPECODE_EDITION, 
                        LookupListService.LOOKUPLIST_ABETYPECODE_PRINTING
                    });
            BinaryOperator isOwnedFilter=new BinaryOperator("IsBelravelOwned", false);

            return new XPCollection<LookupListItem>(session,
                CriteriaOperator.And(filterByCodes, isOwnedFilter));
        }

        public XPCollection<LookupListItem> GetCategoriesWithBooks()
        {
            // Keeps only categories whose AssocListingsCount is above zero.
            return new XPCollection<LookupListItem>(CategoryList.ListItems, new BinaryOperator(
                "AssocListingsCount", 0, BinaryOperatorType.Greater));
        }

        public XPCollection<LookupListItem> GetCategoriesByBelravelCodes(List<string> belravelCategoryIds)
        {
            // Matches the given code strings against ItemBelravelCode within the category list.
            return new XPCollection<LookupListItem>(CategoryList.ListItems,
                new InOperator("ItemBelravelCode", belravelCategoryIds));
        }

        /// <summary>
        /// Takes the SortSequence of the last item in enumeration order, not the largest one, and
        /// adds the increment: an empty list gives 10, last value 30 gives 40, and a last value of
        /// Int32.MaxValue is returned unchanged.
        /// </summary>
        public static int GetNextAvailableSeqNumberForListtype(LookupListType listType)
        {
            int nextAvailSeq = 0;
            foreach (LookupListItem item in listType.ListItems)
            {
                nextAvailSeq = item.SortSequence;
            }
            if (nextAvailSeq >= Int32.MaxValue || nextAvailSeq + ITEM_SEQUENCE_INCREMENT >= Int32.MaxValue)
            {
                nextAvailSeq = Int32.MaxValue;
            } else
            {
                nextAvailSeq += ITEM_SEQUENCE_INCREMENT;
            }
            return nextAvailSeq;
        }

        /// <summary>
        /// Does nothing if any item has a positive SortSequence. When none does, e.g. items "B",
        /// "A", "C" all at -1, they are renumbered by label as A 0, B 10, C 20 and the list sort is
        /// restored.
        /// </summary>
        public void EnsureListTypeHasSortValues(LookupListType listType)
        {
            int nextAvailSeq = 0;
            foreach (LookupListItem item in listType.ListItems)
            {
                if (item.SortSequence > nextAvailSeq)
                {
                    nextAvailSeq = item.SortSequence;
                }
            }

            if (nextAvailSeq == 0) // It is possible that old lists had -1
            {
                // sort on label
                SortingCollection s = new SortingCollection();
                s.Add(new SortProperty("Label", SortingDirection.Ascending));
                XPCollection<LookupListItem> reordered = listType.ListItems;
                reordered.Sorting = s;

                // The loop walks a copy, so it runs over a fixed snapshot of the label order while
                // items are saved.
                List<LookupListItem> sortedItems = new List<LookupListItem>(reordered);

                int unspecifiedInSortOrder = 0;
                foreach (LookupListItem item in sortedItems)
                {
                    item.UserSortSequence = unspecifiedInSortOrder;
                    item.SaveWithoutDateUpdate();
                    unspecifiedInSortOrder += ITEM_SEQUENCE_INCREMENT;
                }
                // Replaces the temporary Label sort with the list-type rule now that the sequences
                // are set.
                SortListType(listType);
            }
        }

        /// <summary>
        /// Special-case matcher which tries to match 2-byte and 3-byte langauge codes, and also does
        /// a special match for a single character at the beginning of the lookup item if this is a 
        /// language list.
        /// </summary>
        /// <param name="lookupItem"></param>
        /// <param name="lookupCode"></param>
        /// <returns></returns>
        public static bool IsLookupItemEqual(LookupListItem lookupItem, string lookupCode)
        {
            // For language items, a label starting with the code matches case-insensitively, e.g.
            // label "French" with code "fr". Otherwise spaces are removed and the labels compared
            // case-insensitively, so "Very Good" equals "verygood". The item needs a list type,
            // and lookupCode must be non-null once the comparison falls through.
            if (LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE.Equals(lookupItem.ListType.ListTypeBelravelCode))
            {
                // Use a partial case-less match because sometimes the language iso code will be tagged to the 
                // end of the label, and sometimes it won't be present EVER.  Could turn this into a pure-regex match
                // but that might get construed as a performance sink. Yes, you're theoretically correct that is a 
                // odd end of "label" to look at in a looked up, but this also helps a bit when direct equivalencies
                // are requested by the mapper.
                if (lookupItem.Label.HasValue() && lookupCode.HasValue() && lookupItem.Label.ToLower().StartsWith(lookupCode.ToLower()))
                {
                    return true;
                }
            }
            // Do not leave this dependant on the return value of the above clause, because falling through should
            // try the default equivalency.
            return StringEval.IsEqualNoCase(lookupItem.Label.Replace(" ", ""), lookupCode.Replace(" ", ""));
        }
    }
}
