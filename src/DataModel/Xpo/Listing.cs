/*
 * Defines the persisted listing record, using XPO to map its private fields to columns of the
 * Listing table. Every settable value and lookup property works the same way: an equal value is
 * ignored, otherwise the new value is stored and, unless the object is loading, the change is
 * reported under its FIELD_ name. Catalog and category links live in two owned
 * LookupListItemCollection fields. They are created in InitializeOwnedItems, written out in
 * OnSaving, reset in OnSaved and cleared on a logical delete. Read-only Text, Names and status
 * properties turn those values into display strings for UI binding, and a standard save also
 * updates upload state and session counters.
 */
using DevExpress.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;
using System.Collections.Generic;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// Maps the class to the Listing table. OptimisticLocking makes XPO check a lock value when
    /// saving, so a change committed meanwhile by another session is detected rather than silently
    /// overwritten.
    /// </summary>
    [Persistent("Listing")]
    [OptimisticLocking(true)]
    public class Listing : BookLikeThing
    {
        // This field name constants must match the names of the properties (with the possible exception of case sensitivity).
        public const string FIELD_BindingType = "BindingType";
        public const string FIELD_BindingTypeText = "BindingTypeText";
        public const string FIELD_CatalogHomeBaseIDs = "CatalogHomeBaseIDs";
        public const string FIELD_CatalogNames = "CatalogNames";
        public const string FIELD_Catalogs = "Catalogs";
        public const string FIELD_Categories = "Categories";
        public const string FIELD_CategoryBelravelCodes = "CategoryBelravelCodes";
        public const string FIELD_CategoryHomeBaseIDs = "CategoryHomeBaseIDs";
        public const string FIELD_CategoryNames = "CategoryNames";
        public const string FIELD_Cost = "Cost";
        public const string FIELD_CoverCondition = "CoverCondition";
        public const string FIELD_CoverConditionText = "CoverConditionText";
        public const string FIELD_Description = "Description";
        public const string FIELD_Edition = "Edition";
        public const string FIELD_EditionText = "EditionText";
        public const string FIELD_Illustrator = "Illustrator";
        public const string FIELD_InventoryId = "InventoryId";
        public const string FIELD_InventoryLocation = "InventoryLocation";
        public const string FIELD_InventoryLocationText = "InventoryLocationText";
        /// <summary>
        /// Used as the collection name passed to GetCollection in InvoiceLinks. XPO resolves
        /// association collections by property name, so this value must stay equal to the
        /// property's name.
        /// </summary>
        public const string FIELD_InvoiceLinks = "InvoiceLinks";
        public const string FIELD_ItemCondition = "ItemCondition";
        public const string FIELD_ItemConditionText = "ItemConditionText";
        public const string FIELD_Keywords = "Keywords";
        public const string FIELD_Language = "Language";
        public const string FIELD_LanguageText = "LanguageText";
        public const string FIELD_MfgName = "MfgName";
        public const string FIELD_MfgPlace = "MfgPlace";
        public const string FIELD_MfgYear = "MfgYear";
        public const string FIELD_PageCount = "PageCount";
        public const string FIELD_Price = "Price";
        public const string FIELD_PrimaryCreator = "PrimaryCreator";
        public const string FIELD_PrimaryIdent = "PrimaryIdent";
        public const string FIELD_PrimaryName = "PrimaryName";
        public const string FIELD_Printing = "Printing";
        public const string FIELD_PrintingText = "PrintingText";
        public const string FIELD_PrivateNotes = "PrivateNotes";
        public const string FIELD_PublisherText = "PublisherText";
        public const string FIELD_Quantity = "Quantity";
        public const string FIELD_QuantityStatus = "QuantityStatus";
        public const string FIELD_SignatureType = "SignatureType";
        public const string FIELD_SignatureTypeText = "SignatureTypeText";
        public const string FIELD_Size = "Size";
        public const string FIELD_SizeText = "SizeText";
        public const string FIELD_Synopsis = "Synopsis";
        public const string FIELD_Volume = "Volume";
        public const string FIELD_Weight = "Weight";
        public const string FIELD_WeightUnits = "WeightUnits";
        public const string FIELD_WeightUnitsText = "WeightUnitsText";

        /// <summary>
        /// Lookup references are stored as references to LookupListItem objects under the given
        /// column name. Indexed asks XPO to create a database index on that column, which helps
        /// queries that filter listings by the lookup value.
        /// </summary>
        [Persistent("bindingType")]
        [Indexed]
        private LookupListItem _bindingType;

        /// <summary>
        /// Marked NonPersistent because catalog links are not a column on this table. The
        /// collection is created in InitializeOwnedItems and saved explicitly in OnSaving, so it
        /// must exist before any Catalogs or Catalog* property is read.
        /// </summary>
        [NonPersistent]
        private LookupListItemCollection _catalogs;

        [NonPersistent]
        private LookupListItemCollection _categories;

        /// <summary>
        /// Cost is nullable, so a listing with no recorded cost stays distinct from one whose cost
        /// is zero. Price and Weight are plain doubles and read as 0 until set.
        /// </summary>
        [Persistent("cost")]
        private double? _cost;

        [Persistent("coverCondition")]
        [Indexed]
        private LookupListItem _coverCondition;

        [Persistent("description")]
        [Size(4000)]
        private string _description;

        [Persistent("edition")]
        [Indexed]
        private LookupListItem _edition;

        [Persistent("illustrator")]
        [Size(255)]
        private string _illustrator;

        /// <summary>
        /// Size(40) sets the column length XPO uses for this string. The Size attributes on the
        /// other string fields likewise fix their column widths, for example 4000 for description
        /// and private notes.
        /// </summary>
        [Persistent("inventoryId")]
        [Size(40)]
        [Indexed]
        private string _inventoryId;

        [Persistent("inventoryLocation")]
        [Indexed]
        private LookupListItem _inventoryLocation;

        [Persistent("itemCondition")]
        [Indexed]
        private LookupListItem _itemCondition;

        [Persistent("keywords")]
        [Size(2000)]
        private string _keywords;

        [Persistent("language")]
        [Indexed]
        private LookupListItem _language;

        [Persistent("mfgName")]
        [Size(750)]
        private string _mfgName;

        [Persistent("mfgPlace")]
        [Size(750)]
        private string _mfgPlace;

        /// <summary>
        /// Nullable so an unknown year can be stored. PublisherText only includes the year when it
        /// has a value greater than 0.
        /// </summary>
        [Persistent("mfgYear")]
        private int? _mfgYear;

        [Persistent("pageCount")]
        private int? _pageCount;

        [Persistent("price")]
        private double _price;

        [Persistent("primaryCreator")]
        [Size(750)]
        private string _primaryCreator;

        /// <summary>
        /// Column width is 17 characters, so any identifier stored here must fit within that limit.
        /// </summary>
        [Persistent("primaryIdent")]
        [Size(17)]
        private string _primaryIdent;

        [Persistent("primaryName")]
        [Size(750)]
        private string _primaryName;

        [Persistent("printing")]
        [Indexed]
        private LookupListItem _printing;

        [Persistent("privateNotes")]
        [Size(4000)]
        private string _privateNotes;

        /// <summary>
        /// Raw stock count. QuantityStatus is computed from this field, and OnStandardSave reads it
        /// through Quantity when deciding whether a deleted listing has been restored.
        /// </summary>
        [Persistent("quantity")]
        private int _quantity;

        [Persistent("signatureType")]
        [Indexed]
        private LookupListItem _signatureType;

        [Persistent("size")]
        [Indexed]
        private LookupListItem _size;

        [Persistent("synopsis")]
        [Size(255)]
        private string _synopsis;

        [Persistent("volume")]
        [Size(50)]
        private string _volume;

        [Persistent("weight")]
        private double _weight;

        [Persistent("weightUnits")]
        [Indexed]
        private LookupListItem _weightUnits;

        /// <summary>
        /// Parameterless construction leaves session selection to the base class. Loaded instances
        /// come through the Session overload below, which XPO requires for objects it materialises
        /// from the database.
        /// </summary>
        public Listing() : base()
        {
        }

        /// <summary>
        /// Passes the owning session to the base class. IsLoading is true while XPO fills fields
        /// through this path, which is why the setters hold back change notifications.
        /// </summary>
        public Listing(Session s) : base(s)
        {
        }

        /// <summary>
        /// PersistentAlias maps the property to its backing field, so criteria and sorting written
        /// against PrimaryName resolve to the primaryName column.
        /// </summary>
        [PersistentAlias("_primaryName")]
        public string PrimaryName
        {
            get
            {
                return _primaryName;
            }
            set
            {
                // String properties compare through StringEval.IsEqual before assigning, so an
                // assignment that it treats as equal returns early and never marks the object
                // modified or raises a change.
                if (StringEval.IsEqual(value, _primaryName))
                {
                    return;
                }

                // The old value is captured before the field is overwritten so OnChanged can
                // report both values. Without it, change tracking would only see the new value.
                string oldValue = _primaryName;
                _primaryName = value;

                // While XPO is loading the object from the database, assignments must not count as
                // user edits. Otherwise every freshly loaded listing would look modified and be
                // saved again.
                if (!IsLoading)
                {
                    OnChanged(FIELD_PrimaryName, oldValue, value);
                }
            }
        }

        [PersistentAlias("_primaryCreator")]
        public string PrimaryCreator
        {
            get
            {
                return _primaryCreator;
            }
            set
            {
                if (StringEval.IsEqual(value, _primaryCreator))
                {
                    return;
                }

                string oldValue = _primaryCreator;
                _primaryCreator = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_PrimaryCreator, oldValue, value);
                }
            }
        }

        [PersistentAlias("_primaryIdent")]
        public string PrimaryIdent
        {
            get
            {
                return _primaryIdent;
            }
            set
            {
                if (StringEval.IsEqual(value, _primaryIdent))
                {
                    return;
                }

                string oldValue = _primaryIdent;
                _primaryIdent = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_PrimaryIdent, oldValue, value);
                }
            }
        }

        [PersistentAlias("_inventoryId")]
        public string InventoryId
        {
            get
            {
                return _inventoryId;
            }
            set
            {
                if (StringEval.IsEqual(value, _inventoryId))
                {
                    return;
                }

                string oldValue = _inventoryId;
                _inventoryId = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_InventoryId, oldValue, value);
                }
            }
        }

        [PersistentAlias("_mfgYear")]
        public int? MfgYear
        {
            get
            {
                return _mfgYear;
            }
            set
            {
                // Nullable int comparison with == treats two nulls as equal and null versus any
                // number as different. For example, changing from null to 1923 fires a change, and
                // null to null returns early.
                if (value == _mfgYear)
                {
                    return;
                }

                int? oldValue = _mfgYear;
                _mfgYear = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_MfgYear, oldValue, value);
                }
            }
        }

        [PersistentAlias("_mfgName")]
        public string MfgName
        {
            get
            {
                return _mfgName;
            }
            set
            {
                if (StringEval.IsEqual(value, _mfgName))
                {
                    return;
                }

                string oldValue = _mfgName;
                _mfgName = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_MfgName, oldValue, value);
                }
            }
        }

        [PersistentAlias("_mfgPlace")]
        public string MfgPlace
        {
            get
            {
                return _mfgPlace;
            }
            set
            {
                if (StringEval.IsEqual(value, _mfgPlace))
                {
                    return;
                }

                string oldValue = _mfgPlace;
                _mfgPlace = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_MfgPlace, oldValue, value);
                }
            }
        }

        [PersistentAlias("_illustrator")]
        public string Illustrator
        {
            get
            {
                return _illustrator;
            }
            set
            {
                if (StringEval.IsEqual(value, _illustrator))
                {
                    return;
                }

                string oldValue = _illustrator;
                _illustrator = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Illustrator, oldValue, value);
                }
            }
        }

        [PersistentAlias("_pageCount")]
        public int? PageCount
        {
            get
            {
                return _pageCount;
            }
            set
            {
                if (value == _pageCount)
                {
                    return;
                }

                int? oldValue = _pageCount;
                _pageCount = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_PageCount, oldValue, value);
                }
            }
        }

        [PersistentAlias("_volume")]
        public string Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                if (StringEval.IsEqual(value, _volume))
                {
                    return;
                }

                string oldValue = _volume;
                _volume = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Volume, oldValue, value);
                }
            }
        }

        [PersistentAlias("_synopsis")]
        public string Synopsis
        {
            get
            {
                return _synopsis;
            }
            set
            {
                if (StringEval.IsEqual(value, _synopsis))
                {
                    return;
                }

                string oldValue = _synopsis;
                _synopsis = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Synopsis, oldValue, value);
                }
            }
        }

        [PersistentAlias("_description")]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (StringEval.IsEqual(value, _description))
                {
                    return;
                }

                string oldValue = _description;
                _description = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Description, oldValue, value);
                }
            }
        }

        [PersistentAlias("_privateNotes")]
        public string PrivateNotes
        {
            get
            {
                return _privateNotes;
            }
            set
            {
                if (StringEval.IsEqual(value, _privateNotes))
                {
                    return;
                }

                string oldValue = _privateNotes;
                _privateNotes = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_PrivateNotes, oldValue, value);
                }
            }
        }

        [PersistentAlias("_keywords")]
        public string Keywords
        {
            get
            {
                return _keywords;
            }
            set
            {
                if (StringEval.IsEqual(value, _keywords))
                {
                    return;
                }

                string oldValue = _keywords;
                _keywords = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Keywords, oldValue, value);
                }
            }
        }

        [PersistentAlias("_cost")]
        public double? Cost
        {
            get
            {
                return _cost;
            }
            set
            {
                // Nullable double comparison follows the same lifted rules as MfgYear: null ==
                // null returns early, while null versus 0.0 counts as a change, because an unset
                // cost differs from a zero cost.
                if (value == _cost)
                {
                    return;
                }

                double? oldValue = _cost;
                _cost = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Cost, oldValue, value);
                }
            }
        }

        [PersistentAlias("_price")]
        public double Price
        {
            get
            {
                return _price;
            }
            set
            {
                // Price is non-nullable, so the comparison is a plain double equality. Assigning 0
                // to a new listing returns early because the field already defaults to 0.
                if (value == _price)
                {
                    return;
                }

                double oldValue = _price;
                _price = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Price, oldValue, value);
                }
            }
        }

        [PersistentAlias("_weight")]
        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                if (value == _weight)
                {
                    return;
                }

                double oldValue = _weight;
                _weight = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Weight, oldValue, value);
                }
            }
        }

        [PersistentAlias("_weightUnits")]
        public LookupListItem WeightUnits
        {
            get
            {
                return _weightUnits;
            }
            set
            {
                // Lookup properties use IsSame instead of == when deciding whether the new item
                // matches the current one. An unchanged reference assigned again therefore
                // produces no change notification.
                if (IsSame(value, _weightUnits))
                {
                    return;
                }

                LookupListItem oldValue = _weightUnits;
                _weightUnits = value;

                if (!IsLoading)
                {
                    // Reported under FIELD_WeightUnits, the same name as the property, so any
                    // binding or tracking keyed on property names also sees the derived
                    // WeightUnitsText as stale.
                    OnChanged(FIELD_WeightUnits, oldValue, value);
                }
            }
        }

        [PersistentAlias("_itemCondition")]
        public LookupListItem ItemCondition
        {
            get
            {
                return _itemCondition;
            }
            set
            {
                if (IsSame(value, _itemCondition))
                {
                    return;
                }

                LookupListItem oldValue = _itemCondition;
                _itemCondition = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_ItemCondition, oldValue, value);
                }
            }
        }

        [PersistentAlias("_coverCondition")]
        public LookupListItem CoverCondition
        {
            get
            {
                return _coverCondition;
            }
            set
            {
                if (IsSame(value, _coverCondition))
                {
                    return;
                }

                LookupListItem oldValue = _coverCondition;
                _coverCondition = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_CoverCondition, oldValue, value);
                }
            }
        }

        [PersistentAlias("_bindingType")]
        public LookupListItem BindingType
        {
            get { return _bindingType; }
            set
            {
                if (IsSame(value, _bindingType))
                {
                    return;
                }

                LookupListItem oldValue = _bindingType;
                _bindingType = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_BindingType, oldValue, value);
                }
            }
        }

        [PersistentAlias("_signatureType")]
        public LookupListItem SignatureType
        {
            get { return _signatureType; }
            set
            {
                if (IsSame(value, _signatureType))
                {
                    return;
                }

                LookupListItem oldValue = _signatureType;
                _signatureType = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_SignatureType, oldValue, value);
                }
            }
        }

        [PersistentAlias("_edition")]
        public LookupListItem Edition
        {
            get { return _edition; }
            set
            {
                if (IsSame(value, _edition))
                {
                    return;
                }

                LookupListItem oldValue = _edition;
                _edition = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Edition, oldValue, value);
                }
            }
        }

        [PersistentAlias("_printing")]
        public LookupListItem Printing
        {
            get { return _printing; }
            set
            {
                if (IsSame(value, _printing))
                {
                    return;
                }

                LookupListItem oldValue = _printing;
                _printing = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Printing, oldValue, value);
                }
            }
        }

        [PersistentAlias("_inventoryLocation")]
        public LookupListItem InventoryLocation
        {
            get { return _inventoryLocation; }
            set
            {
                if (IsSame(value, _inventoryLocation))
                {
                    return;
                }

                LookupListItem oldValue = _inventoryLocation;
                _inventoryLocation = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_InventoryLocation, oldValue, value);
                }
            }
        }

        [PersistentAlias("_size")]
        public LookupListItem Size
        {
            get { return _size; }
            set
            {
                if (IsSame(value, _size))
                {
                    return;
                }

                LookupListItem oldValue = _size;
                _size = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Size, oldValue, value);
                }
            }
        }

        [PersistentAlias("_language")]
        public LookupListItem Language
        {
            get { return _language; }
            set
            {
                if (IsSame(value, _language))
                {
                    return;
                }

                LookupListItem oldValue = _language;
                _language = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Language, oldValue, value);
                }
            }
        }

        // This is a virtual field in the underlying database, so do not attempt to write directly to it.
        [NonPersistent]
        public string QuantityStatus
        {
            // Computed on every read from _quantity through ListingsService.CalcQuantityStatus. It
            // has no setter and no change notification of its own, so a Quantity change raises
            // only FIELD_Quantity.
            get { return ListingsService.CalcQuantityStatus(_quantity); }
        }

        [PersistentAlias("_quantity")]
        public int Quantity
        {
            get { return _quantity; }
            set
            {
                // Plain int equality. Setting Quantity to its current value returns early, so
                // neither a change event nor a save is triggered.
                if (value == _quantity)
                {
                    return;
                }

                int oldValue = _quantity;
                _quantity = value;

                if (!IsLoading)
                {
                    OnChanged(FIELD_Quantity, oldValue, value);
                }
            }
        }

        /// <summary>
        /// The getter returns the result of _catalogs.GetCopyForEditing and the setter hands the
        /// edited set back through PutCopyFromEditing. Edits made to the returned ListItemSet
        /// therefore reach the listing by assigning the set back to this property.
        /// </summary>
        [NonPersistent]
        public ListItemSet Catalogs
        {
            get
            {
                return _catalogs.GetCopyForEditing();
            }
            set
            {
                _catalogs.PutCopyFromEditing(value);
            }
        }

        /// <summary>
        /// A display string built by the collection's ToString. It is recomputed on every read and
        /// cannot be written.
        /// </summary>
        [NonPersistent]
        public string CatalogNames
        {
            get
            {
                return _catalogs.ToString();
            }
        }

        [NonPersistent]
        public string CatalogHomeBaseIDs
        {
            // Same source as CatalogNames but formatted through ToIdString, giving the ID form of
            // the same catalog set.
            get
            {
                return _catalogs.ToIdString();
            }
        }

        /// <summary>
        /// Mirrors Catalogs for the category collection. The getter returns an editable copy and
        /// the setter passes the edited set to PutCopyFromEditing.
        /// </summary>
        [NonPersistent]
        public ListItemSet Categories
        {
            get
            {
                return _categories.GetCopyForEditing();
            }
            set
            {
                _categories.PutCopyFromEditing(value);
            }
        }

        [NonPersistent]
        public string CategoryNames
        {
            get
            {
                return _categories.ToString();
            }
        }

        [NonPersistent]
        public string CategoryHomeBaseIDs
        {
            get
            {
                return _categories.ToIdString();
            }
        }

        [NonPersistent]
        public string CategoryBelravelCodes
        {
            get
            {
                // Derived from the category collection through ToBelravelCodeString. Like the
                // other category strings it is rebuilt from _categories each time it is read.
                return _categories.ToBelravelCodeString();
            }
        }

        // Non-persistent fields provide simple string representations of the values of their companion properties.
        // They are easy to bind to in the UI.
        [NonPersistent]
        public string InventoryLocationText
        {
            get
            {
                // Returns the lookup's Label, or an empty string when no location is set. Bound
                // controls therefore never receive null. The other Text properties below follow
                // the same rule for their own lookups.
                return InventoryLocation != null ?
                    InventoryLocation.Label :
                    string.Empty;
            }
        }

        [NonPersistent]
        public string SizeText
        {
            get
            {
                return Size != null ?
                    Size.Label :
                    string.Empty;
            }
        }

        [NonPersistent]
        public string WeightUnitsText
        {
            get
            {
                return WeightUnits != null ?
                    WeightUnits.Label :
                    string.Empty;
            }
        }

        [NonPersistent]
        public string LanguageText
        {
            get
            {
                return Language != null ?
                        Language.Label :
                        string.Empty;
            }
        }

        [NonPersistent]
        public string ItemConditionText
        {
            get
            {
                return ItemCondition != null ?
                        ItemCondition.Label :
                        string.Empty;
            }
        }

        [NonPersistent]
        public string CoverConditionText
        {
            get
            {
                return CoverCondition != null ?
                        CoverCondition.Label :
                        string.Empty;
            }
        }

        [NonPersistent]
        public string BindingTypeText
        {
            get
            {
                return BindingType != null ?
                        BindingType.Label :
                        string.Empty;
            }
        }

        [NonPersistent]
        public string EditionText
        {
            get
            {
                return Edition != null ?
                        Edition.Label :
                        string.Empty;
            }
        }

        [NonPersistent]
        public string SignatureTypeText
        {
            get
            {
                return SignatureType != null ?
                        SignatureType.Label :
                        string.Empty;
            }
        }

        [NonPersistent]
        public string PrintingText
        {
            get
            {
                return Printing != null ?
                        Printing.Label :
                        string.Empty;
            }
        }

        /// <summary>
        /// Builds a publisher line from the manufacturing name, place and year, leaving out parts
        /// that are missing. Because it reads the public properties, it reflects unsaved edits.
        /// </summary>
        [NonPersistent]
        public string PublisherText
        {
            get
            {
                var items = new List<string>();
                // StringEval.HasValue decides whether the name is included, so a name it rejects
                // is left out instead of producing an empty piece between separators.
                if (StringEval.HasValue(MfgName))
                {
                    items.Add(MfgName);
                }
                if (StringEval.HasValue(MfgPlace))
                {
                    items.Add(MfgPlace);
                }
                // The year is added only when it is present and positive. With name "N", no place
                // and year 1923, items becomes ["N", "1923"]. With year 0 or null, items holds
                // only "N".
                if (MfgYear.HasValue && MfgYear.Value > 0)
                {
                    items.Add(MfgYear.ToString());
                }

                // The collected pieces are joined by CreateStringFromList with ", " as separator.
                // In the example above that gives "N, 1923", and no stray separator appears for
                // the missing place.
                return StringUtil.CreateStringFromList(items, ", ");
            }
        }

        /// <summary>
        /// Associates listings with InvoiceListing link objects. Aggregated marks those links as
        /// owned by the listing in XPO, so they are treated as part of it, for example when the
        /// listing is deleted.
        /// </summary>
        [Association("Listing-InvoiceListing", typeof(InvoiceListing)), Aggregated]
        public XPCollection<InvoiceListing> InvoiceLinks
        {
            // GetCollection resolves the association by the name FIELD_InvoiceLinks, which must
            // match this property's name.
            get { return GetCollection<InvoiceListing>(FIELD_InvoiceLinks); }
        }

        /// <summary>
        /// Creates both owned link collections with this listing as owner. The Catalogs, Categories
        /// and related properties and the save and delete hooks dereference these fields, so they
        /// must exist before any of those members run.
        /// </summary>
        protected override void InitializeOwnedItems()
        {
            _catalogs = new LookupListItemCollection(this);
            _categories = new LookupListItemCollection(this);
        }

        /// <summary>
        /// Runs the base saving logic first, then writes pending catalog and category link changes
        /// while the listing is still being committed in the same unit of work.
        /// </summary>
        protected override void OnSaving(bool isNew)
        {
            base.OnSaving(isNew);

            _catalogs.SaveChanges();
            _categories.SaveChanges();
        }

        /// <summary>
        /// Only after the commit has succeeded are the collections told to forget their pending
        /// changes. Resetting earlier would lose those edits if the commit failed.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();

            _catalogs.ResetChangesAfterCommit();
            _categories.ResetChangesAfterCommit();
        }

        protected override void OnStandardSave(bool isNew)
        {
            // This must be called first thing.
            base.OnStandardSave(isNew);

            // If a previously-Deleted listing has been restored, mark it so that the next Belravel upload will resend it.
            if (BelravelUploadLastAction == XPOUploadableBase.BelravelUploadLastActions.Deleted &&
                !LogicalDelete &&
                Quantity > 0)
            {
                // Clearing the last upload action lets the next upload treat the listing as not
                // yet deleted. For example, a listing marked Deleted that is restored with
                // Quantity 2 is cleared here. With Quantity 0 it stays marked Deleted.
                BelravelUploadLastAction = null;
            }

            // Update counters.
            if (isNew)
            {
                // New listings are counted once, when they are first saved, and are not also
                // counted as edited on that same save.
                HomeBaseApp.Model.SessionStatistics.RegisterNewListing();
            }
            else if (!IsDeleted && !LogicalDelete)
            {
                // Edits are recorded by Oid, and only for listings that are neither physically nor
                // logically deleted, so saving a deletion is not counted as an edit.
                HomeBaseApp.Model.SessionStatistics.RegisterEditedListing(this.Oid);
            }
        }

        /// <summary>
        /// Public entry point that forwards directly to the base class deletion with no extra
        /// steps.
        /// </summary>
        public void Delete()
        {
            base.Delete();
        }

        /// <summary>
        /// A logical delete keeps the listing row, so the base logic runs first and then the
        /// catalog and category links are removed explicitly.
        /// </summary>
        protected override void OnLogicalDelete()
        {
            base.OnLogicalDelete();

            // This must be explicitly called because in a Logical Delete the foreign keys remain set.
            _catalogs.DeleteDueToListingDelete();
            _categories.DeleteDueToListingDelete();
        }

        /// <summary>
        /// Adds an existing association object to the in-memory catalog set. Being internal, only
        /// code in this assembly can keep the set in step with ListingToLookupItem links this way.
        /// </summary>
        internal void AddCatalog(ListingToLookupItem catAssoc)
        {
            _catalogs.AddItem(catAssoc);
        }

        internal void RemoveCatalog(ListingToLookupItem catAssoc)
        {
            _catalogs.RemoveItem(catAssoc);
        }

        internal void AddCategory(ListingToLookupItem catAssoc)
        {
            _categories.AddItem(catAssoc);
        }

        /// <summary>
        /// Removes a category association from the in-memory set. It pairs with AddCategory, in the
        /// same way RemoveCatalog pairs with AddCatalog.
        /// </summary>
        internal void RemoveCategory(ListingToLookupItem catAssoc)
        {
            _categories.RemoveItem(catAssoc);
        }

        /// <summary>
        /// Validation rules for a listing are delegated entirely to
        /// ListingsService.ValidateListing, which receives this object and its current, possibly
        /// unsaved, values.
        /// </summary>
        protected override void ValidateObject()
        {
            ListingsService.ValidateListing(this);
        }
    }
}
