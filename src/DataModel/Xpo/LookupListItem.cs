/*
 * Defines a persisted lookup-list entry that forms a tree through Parent, can point to another
 * entry through Mapping, and carries codes, sort sequences and one label per language. Each stored
 * property's setter returns early on an unchanged value, writes its backing field, and passes the
 * old and new value to OnChanged unless the object is loading. The list of children exists only in
 * memory. Parent's setter and OnLoaded add the item to its parent's list, and the setter also
 * removes it from the old parent's list. Label is cached in a non-persistent field and read and
 * written through LookupListService. LabelWithMapping and FullPathLabel build display text from
 * it.
 */
using System;
using DevExpress.Xpo;
using System.Drawing;
using HomeBase.Utilities;
using HomeBase.DomainModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace HomeBase.DataModel.Xpo
{
    [Persistent("LookupListItem")]
    [OptimisticLocking(true)]
    public class LookupListItem : XPOTrackChangesBase
	{
		public LookupListItem() { }
        public LookupListItem(Session s) : base(s) { }

		#region generated XPO field initialization
        [PersistentAlias("_isRoot")]
		public bool IsRoot
		{
            get { return _isRoot; }
            set
            {
                if (value == _isRoot)
                    return;

                bool oldValue = _isRoot;
                _isRoot = value;

                if (!IsLoading) { OnChanged(FIELD_IsRoot, oldValue, value); }
            }
		}

        [PersistentAlias("_itemBelravelCode")]
        public int? ItemBelravelCode
        {
            get { return _itemBelravelCode; }
            set
            {
                if (value == _itemBelravelCode)
                    return;

                int? oldValue = _itemBelravelCode;
                _itemBelravelCode = value;

                if (!IsLoading) { OnChanged(FIELD_ItemBelravelCode, oldValue, value); }
            }
        }

        [PersistentAlias("_itemIsoCode2")]
        public string ItemIsoCode2
        {
            get { return _itemIsoCode2; }
            set
            {
                // String properties decide "unchanged" through StringEval.IsEqual instead of ==,
                // so no change is reported when that helper treats the two values as equal.
                if (StringEval.IsEqual(value, _itemIsoCode2))
                    return;

                string oldValue = _itemIsoCode2;
                _itemIsoCode2 = value;

                if (!IsLoading) { OnChanged(FIELD_ItemIsoCode2, oldValue, value); }
            }
        }

        [PersistentAlias("_itemIsoCode3")]
        public string ItemIsoCode3
        {
            get { return _itemIsoCode3; }
            set
            {
                if (StringEval.IsEqual(value, _itemIsoCode3))
                    return;

                string oldValue = _itemIsoCode3;
                _itemIsoCode3 = value;

                if (!IsLoading) { OnChanged(FIELD_ItemIsoCode3, oldValue, value); }
            }
        }

        [PersistentAlias("_itemBelravelSeqUpdt")]
        public int? ItemBelravelSeqUpdt
        {
            get { return _itemBelravelSeqUpdt; }
            set
            {
                if (value == _itemBelravelSeqUpdt)
                    return;

                int? oldValue = _itemBelravelSeqUpdt;
                _itemBelravelSeqUpdt = value;

                if (!IsLoading) { OnChanged(FIELD_ItemBelravelSeqUpdt, oldValue, value); }
            }
        }

        [PersistentAlias("_parentItemBelravelCode")]
        public int? ParentItemBelravelCode
        {
            get
            {
                // A stored 0 is read as null, so callers never see 0 here.
                if ((_parentItemBelravelCode != null) && (_parentItemBelravelCode != 0))
                {
                    return _parentItemBelravelCode;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A 0 is turned into null before comparing, so 0 and null are stored the same way.
                // Setting 0 over a stored 0 still writes null and reports a change from 0 to null.
                if ((value != null) && (value == 0))
                {
                    value = null;
                }

                if (value == _parentItemBelravelCode)
                    return;

                int? oldValue = _parentItemBelravelCode;
                _parentItemBelravelCode = value;

                if (!IsLoading) { OnChanged(FIELD_ParentItemBelravelCode, oldValue, value); }
            }
        }

        [NonPersistent]
        public ReadOnlyCollection<LookupListItem> Children
        {
            // Returns a read-only view over the in-memory list, not a copy, so it reflects later
            // AddChild, RemoveChild and ReSortChildren calls.
            get { return _children.AsReadOnly(); }
        }

        [NonPersistent]
        public bool HasChildren
        {
            // Counts only children registered in memory in this process. It does not read IsLeaf
            // or query storage.
            get { return _children.Count > 0; }
        }

        [PersistentAlias("_parent")]
        public LookupListItem Parent
        {
            get { return _parent; }
            set
            {
                // The early return on the same parent keeps the item from being added to that
                // parent's child list twice.
                if (value == _parent)
                    return;

                LookupListItem oldValue = _parent;
                _parent = value;

                // The item is first added to the new parent's children and then removed from the
                // old parent's. Setting null only removes it.
                if (_parent != null)
                {
                    _parent.AddChild(this);
                }

                if (oldValue != null)
                {
                    oldValue.RemoveChild(this);
                }

                // The child lists are updated even while loading. Only the change notification is
                // skipped.
                if (!IsLoading) { OnChanged(FIELD_Parent, oldValue, value); }
            }
        }

        [PersistentAlias("_isBelravelOwned")]
        public bool IsBelravelOwned
        {
            get { return _isBelravelOwned; }
            set
            {
                if (value == _isBelravelOwned)
                    return;

                bool oldValue = _isBelravelOwned;
                _isBelravelOwned = value;

                if (!IsLoading) { OnChanged(FIELD_IsBelravelOwned, oldValue, value); }
            }
        }

        [PersistentAlias("_isBelravelActive")]
        public bool IsBelravelActive
        {
            get { return _isBelravelActive; }
            set
            {
                if (value == _isBelravelActive)
                    return;

                bool oldValue = _isBelravelActive;
                _isBelravelActive = value;

                if (!IsLoading) { OnChanged(FIELD_IsBelravelActive, oldValue, value); }
            }
        }

        [NonPersistent]
        public bool IsActive
        {
            // Mirrors IsBelravelActive and has no setter of its own.
            get { return IsBelravelActive; }
        }

        [PersistentAlias("_isLeaf")]
        public bool IsLeaf
		{
			get { return _isLeaf; }
			set
			{
				if (value == _isLeaf)
					return;

				bool oldValue = _isLeaf;
				_isLeaf = value;

                if (!IsLoading) { OnChanged(FIELD_IsLeaf, oldValue, value); }
			}
		}

        [PersistentAlias("_belravelSortSequence")]
		public int? BelravelSortSequence
		{
            get { return _belravelSortSequence; }
			set
			{
				if (value == _belravelSortSequence)
					return;

                int? oldValue = _belravelSortSequence;
				_belravelSortSequence = value;

                if (!IsLoading) { OnChanged(FIELD_BelravelSortSequence, oldValue, value); }
			}
		}

        [NonPersistent]
        public int SortSequence
        {
            // The user sequence overrides the stored one, and both missing gives 0. For example,
            // user null and belravel 5 gives 5; user 2 and belravel 5 gives 2.
            get
            {
                int? userSeq = UserSortSequence;

                if (userSeq != null)
                {
                    return (int)userSeq;
                }
                else
                {
                    int? belravelSeq = BelravelSortSequence;

                    if (belravelSeq != null)
                    {
                        return (int)belravelSeq;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        [PersistentAlias("_userSortSequence")]
		public int? UserSortSequence
		{
            get { return _userSortSequence; }
			set
			{
				if (value == _userSortSequence)
					return;

                int? oldValue = _userSortSequence;
				_userSortSequence = value;

                if (!IsLoading) { OnChanged(FIELD_UserSortSequence, oldValue, value); }
			}
		}

        [Association("LookupListItemMapping", typeof(LookupListItem))]
		public XPCollection<LookupListItem> MappedItems
		{
            get { return GetCollection<LookupListItem>(FIELD_MappedItems); }
		}

        [PersistentAlias("_mapping")]
		public LookupListItem Mapping
		{
            get { return _mapping; }
			set
			{
				if (value == _mapping)
					return;

                LookupListItem oldValue = _mapping;
				_mapping = value;
                if (!IsLoading) { OnChanged(FIELD_Mapping, oldValue, value); }

			}
		}

        [NonPersistent]
        public string Label
        {
            get
            {
                // The cached _label is returned as long as StringEval.HasValue accepts it.
                // Otherwise the label is fetched from LookupListService and cached for the next
                // read.
                if (StringEval.HasValue(_label))
                {
                    return _label;
                }
                else
                {
                    // When Oid is -99, no lookup is made and the cached value, empty or not, is
                    // returned as it is.
                    if (this.Oid != -99)
                    {
                        _label = LookupListService.GetLabelForLanguage(this);
                    }

                    return _label;
                }
            }
            set
            {
                // The cache is updated first and always, so a later read returns this value
                // without a service call.
                _label = value;
                // The value goes to the service only outside loading and only when Oid is not -99.
                // No OnChanged is raised, because the label is not a persistent field of this
                // object.
                if (!IsLoading)
                {
                    if (this.Oid != -99)
                    {
                        LookupListService.SetLabelForLanguage(this, value);
                    }
                }
            }
        }

        [NonPersistent]
        public string LabelWithMapping
        {
            get
            {
                // For example, an item labelled "A" mapped to an item labelled "B" gives "A (B)".
                // Without a mapping it gives just "A".
                if (Mapping != null)
                {
                    return string.Format("{0} ({1})", this.Label, Mapping.Label);
                }
                else
                {
                    return this.Label;
                }
            }
        }

        [NonPersistent]
        public string FullPathLabel
        {
            get
            {
                // Builds the path upward, putting each ancestor's label in front of the text so
                // far.
                string path = this.Label;
                LookupListItem item = this.Parent;

                // The walk stops at the first root ancestor and leaves its label out. For Root,
                // then X, then Y, the path for Y is "X -> Y". The item's own label is always
                // included, even when the item is itself a root.
                while ((item != null) && (!item.IsRoot))
                {
                    path = string.Format("{0} -> {1}", item.Label, path);
                    item = item.Parent;
                }

                return path;
            }
        }

        [PersistentAlias("_summary")]
        public string Summary
        {
            get { return _summary; }
            set
            {
                if (StringEval.IsEqual(value, _summary))
                    return;

                string oldValue = _summary;
                _summary = value;

                if (!IsLoading) { OnChanged(FIELD_Summary, oldValue, value); }
            }
        }

        [PersistentAlias("_label_EN")]
		public string Label_EN
		{
            get { return _label_EN; }
			set
			{
                if (StringEval.IsEqual(value, _label_EN))
					return;

                string oldValue = _label_EN;
				_label_EN = value;

                if (!IsLoading) { OnChanged(FIELD_LABEL_EN, oldValue, value); }
			}
		}
		
        [PersistentAlias("_label_FR")]
		public string Label_FR
		{
            get { return _label_FR; }
			set
			{
                if (StringEval.IsEqual(value, _label_FR))
					return;

                string oldValue = _label_FR;
				_label_FR = value;

                if (!IsLoading) { OnChanged(FIELD_LABEL_FR, oldValue, value); }
			}
		}
		
        [PersistentAlias("_label_ES")]
		public string Label_ES
		{
			get { return _label_ES; }
			set
			{
                if (StringEval.IsEqual(value, _label_ES))
					return;

                string oldValue = _label_ES;
				_label_ES = value;

                if (!IsLoading) { OnChanged(FIELD_LABEL_ES, oldValue, value); }
			}
		}

        [PersistentAlias("_label_DE")]
		public string Label_DE
		{
			get { return _label_DE; }
			set
			{
                if (StringEval.IsEqual(value, _label_DE))
					return;

                string oldValue = _label_DE;
				_label_DE = value;

                if (!IsLoading) { OnChanged(FIELD_LABEL_DE, oldValue, value); }
			}
		}
		
        [PersistentAlias("_label_IT")]
		public string Label_IT
		{
			get { return _label_IT; }
			set
			{
                if (StringEval.IsEqual(value, _label_IT))
					return;

                string oldValue = _label_IT;
				_label_IT = value;

                if (!IsLoading) { OnChanged(FIELD_LABEL_IT, oldValue, value); }
			}
		}		

        [Association("ListingToLookupItemMapping", typeof(ListingToLookupItem))]
		public XPCollection<ListingToLookupItem> AssocListings
		{
            get { return GetCollection<ListingToLookupItem>(FIELD_AssocListings); }
		}

        [NonPersistent]
        public int AssocListingsCount
        {
            // Reading the count goes through the association collection, so it may load that
            // collection.
            get { return AssocListings.Count; }
        }

        [NonPersistent]
        public string MappedItemText
        {
            get
            {
                if (Mapping != null)
                {
                    // Returns an empty string rather than null when there is no mapping.
                    return Mapping.Label;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion

        /// <summary>
        /// Not persisted. It is filled only by AddChild, which Parent's setter and OnLoaded call.
        /// </summary>
        [NonPersistent]
        private readonly List<LookupListItem> _children = new List<LookupListItem>();

        /// <summary>
        /// Loading reads the parent reference from storage, and this step registers the item in
        /// that parent's in-memory child list. Without it, Children would miss items loaded from
        /// the database.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();

            if (_parent != null)
            {
                _parent.AddChild(this);
            }
        }

        /// <summary>
        /// Follows Mapping one level only. If the mapped item has its own mapping, that is not
        /// followed, and the mapped item's ItemBelravelCode is returned.
        /// </summary>
        public int? GetBelravelCodeFromListItem()
        {
            LookupListItem itemForCode = this;
            
            if( itemForCode.Mapping != null )
            {
                itemForCode = itemForCode.Mapping;
            }

            return itemForCode.ItemBelravelCode;
        }

        public int GetBelravelCodeFromListItemDefault(int defaultValue)
        {
            int? value = GetBelravelCodeFromListItem();

            // For example, no mapping and ItemBelravelCode null with defaultValue -1 gives -1.
            return value ?? defaultValue;
        }

        /// <summary>
        /// Sorts the in-memory child list by Label using StringEval.Compare. Reading Label here may
        /// call LookupListService for each child whose label is not cached.
        /// </summary>
        public void ReSortChildren()
        {
            Comparison<LookupListItem> comparison = delegate(LookupListItem item1, LookupListItem item2)
            {
                return StringEval.Compare(item1.Label, item2.Label);
            };

            _children.Sort(comparison);
        }

        /// <summary>
        /// Adds without checking for duplicates, so callers decide whether the child is already
        /// present.
        /// </summary>
        public void AddChild(LookupListItem child)
        {
            _children.Add(child);
        }

        public void RemoveChild(LookupListItem child)
        {
            _children.Remove(child);
        }

        #region Fields...
        /// <summary>
        /// These names are passed to OnChanged and GetCollection. Several of them name computed
        /// properties rather than stored fields.
        /// </summary>
        public const string FIELD_IsRoot = "IsRoot";
        public const string FIELD_ItemBelravelCode = "ItemBelravelCode";
        public const string FIELD_ItemIsoCode2 = "ItemIsoCode2";
        public const string FIELD_ItemIsoCode3 = "ItemIsoCode3";
        public const string FIELD_ItemBelravelSeqUpdt = "ItemBelravelSeqUpdt";
        public const string FIELD_ParentItemBelravelCode = "ParentItemBelravelCode";
        public const string FIELD_Parent = "Parent";
        public const string FIELD_IsBelravelOwned = "IsBelravelOwned";
        public const string FIELD_IsBelravelActive = "IsBelravelActive";
        public const string FIELD_IsLeaf = "IsLeaf";
        public const string FIELD_Label = "Label";
        public const string FIELD_FullPathLabel = "FullPathLabel";
        public const string FIELD_BelravelSortSequence = "BelravelSortSequence";
        public const string FIELD_UserSortSequence = "UserSortSequence";
        public const string FIELD_SortSequence = "SortSequence";
        public const string FIELD_MappedItems = "MappedItems";
        public const string FIELD_Mapping = "Mapping";
        public const string FIELD_LabelWithMapping = "LabelWithMapping";
        public const string FIELD_ListType = "ListType";
        public const string FIELD_Summary = "Summary";
        public const string FIELD_LABEL_EN = "Label_EN";
        public const string FIELD_LABEL_FR = "Label_FR";
        public const string FIELD_LABEL_ES = "Label_ES";
        public const string FIELD_LABEL_DE = "Label_DE";
        public const string FIELD_LABEL_IT = "Label_IT";
        public const string FIELD_AssocListings = "AssocListings";
        public const string FIELD_AssocListingsCount = "AssocListingsCount";
        public const string FIELD_MappedItemText = "MappedItemText";

        [Persistent("isRoot")]
        private bool _isRoot;

        [Persistent("itemBelravelCode")]
        private int? _itemBelravelCode;

        /// <summary>
        /// Size limits the column length: two characters here and three for ItemIsoCode3.
        /// </summary>
        [Persistent("itemIsoCode2")]
        [Size(2)]
        private string _itemIsoCode2;

        [Persistent("itemIsoCode3")]
        [Size(3)]
        private string _itemIsoCode3;

        [Persistent("itemBelravelSeqUpdt")]
        private int? _itemBelravelSeqUpdt;

        [Persistent("parentItemBelravelCode")]
        private int? _parentItemBelravelCode;

        /// <summary>
        /// Indexed in storage because items are looked up by parent.
        /// </summary>
        [Persistent("parent")]
        [Indexed()]
        private LookupListItem _parent;

        [Persistent("isBelravelOwned")]
        private bool _isBelravelOwned;

        [Persistent("isBelravelActive")]
        private bool _isBelravelActive;

        [Persistent("isLeaf")]
        private bool _isLeaf;

        /// <summary>
        /// Cache behind Label. It is not stored in this object's table.
        /// </summary>
        [NonPersistent]
        private string _label;

        [Persistent("belravelSortSequence")]
        private int? _belravelSortSequence;

        [Persistent("userSortSequence")]
        private int? _userSortSequence;

        /// <summary>
        /// Paired with MappedItems through the "LookupListItemMapping" association, so every item
        /// whose Mapping points at this one appears in this item's MappedItems.
        /// </summary>
        [Persistent("Mapping")]
        [Association("LookupListItemMapping")]
        [Indexed()]
        private LookupListItem _mapping;

        /// <summary>
        /// A public field rather than a property, so assigning it does not go through OnChanged.
        /// </summary>
        [Association("LookupListType-LookupListItem")]
        [Indexed()]
        public LookupListType ListType;

        [Persistent("summary")]
        [Size(500)]
        private string _summary;

        [Persistent("label_en")]
        [Size(200)]
        private string _label_EN;

        [Persistent("label_fr")]
        [Size(200)]
        private string _label_FR;

        [Persistent("label_es")]
        [Size(200)]
        private string _label_ES;

        [Persistent("label_de")]
        [Size(200)]
        private string _label_DE;

        [Persistent("label_it")]
        [Size(200)]
        private string _label_IT;
        #endregion
    }
}
