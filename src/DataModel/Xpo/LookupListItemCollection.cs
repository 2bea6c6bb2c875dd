/*
 * Keeps a listing's links to lookup list items in memory and gives each link a pending status of
 * None, Added or Deleted. GetCopyForEditing hands callers a ListItemSet of the items that are
 * still linked. PutCopyFromEditing compares an edited set with the links: it creates Added links
 * for new items, marks missing ones Deleted and revives any that are kept. SaveChanges then saves
 * or deletes each link's persistent row by its status. ResetChangesAfterCommit drops the Deleted
 * wraps and clears the None statuses. ListingToLookupItem is the persisted row that joins a
 * Listing to a LookupListItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.DataModel.Xpo {
    public class LookupListItemCollection
    {
        /// <summary>
        /// If having internal state of things to be added, saved, etc... then this would be a full fledged class
        /// </summary>
        protected class ListingToLookupItemWrap
        {
            /// <summary>
            /// The persistent link row itself; the wrap stores the reference it was given and adds
            /// only a status.
            /// </summary>
            ListingToLookupItem _wrapped;
            public ListingToLookupItemWrap(ListingToLookupItem wrappedItem)
            {
                _wrapped = wrappedItem;
                // Wraps start as None, so rows passed to AddItem count as already stored; only
                // PutCopyFromEditing sets Added.
                _itemStatus = Status.None;
            }
            public ListingToLookupItem Item { get { return _wrapped; } }

            public enum Status
            {
                None,
                Added,
                Deleted
            };
            Status _itemStatus;
            public Status ItemStatus { get { return _itemStatus; } set { _itemStatus = value; } }

            public void ClearStatus()
            {
                _itemStatus = Status.None;
            }

            /// <summary>
            /// Equality goes by the link row's Oid, which lets AddItem and RemoveItem find a stored
            /// wrap through a new wrap built around the same row.
            /// </summary>
            public override bool Equals(object obj)
            {
                ListingToLookupItemWrap otherWrap = ((ListingToLookupItemWrap)obj);
                return _wrapped.Oid.Equals(otherWrap.Item.Oid);
            }

            public override int GetHashCode()
            {
                return _wrapped.GetHashCode();
            }
        }

        /// <summary>
        /// Ordered link wraps, which can include several wraps for one lookup item, plus the
        /// listing that owns them and is used for new links.
        /// </summary>
        List<ListingToLookupItemWrap> _items;
        Listing _owner;
        internal LookupListItemCollection(Listing owner)
        {
            _items = new List<ListingToLookupItemWrap>();
            _owner = owner;
        }

        /// <summary>
        /// Builds the editable set: it skips links with no item, counts only the first wrap per
        /// item Oid and leaves out Deleted items. For example, wraps A(None), A(Deleted) and
        /// B(Deleted) give the set {A}.
        /// </summary>
        public ListItemSet GetCopyForEditing()
        {
            Dictionary<int, ListingToLookupItemWrap> uniqueChk = new Dictionary<int, ListingToLookupItemWrap>();
            ListItemSet outSet = new ListItemSet();
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                if (curItemWrap.Item.AssocListItem == null)
                {
                    // got no choice but to skip, it would have no value to us anyway
                    continue;
                }
                else if (uniqueChk.ContainsKey(curItemWrap.Item.AssocListItem.Oid))
                {
                    // this throws off counting, so pretend it's already added
                    continue;
                }

                if (curItemWrap.ItemStatus != ListingToLookupItemWrap.Status.Deleted)
                {
                    outSet.Add(curItemWrap.Item.AssocListItem);
                }
                // Records the item even when it is Deleted, so a later duplicate wrap of the same
                // item cannot add it to the set.
                uniqueChk.Add(curItemWrap.Item.AssocListItem.Oid, curItemWrap);
            }
            return outSet;
        }

        /// <summary>
        /// Joins every wrap's label, Deleted ones included, with ", ". A label that contains a
        /// comma is quoted, so labels Red and Fine, clean give: Red, "Fine, clean".
        /// </summary>
        public override string ToString()
        {
            string outStr = string.Empty;
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                if (!string.IsNullOrEmpty(outStr)) { outStr += ", "; }
                var curStringVal = curItemWrap.Item.AssocListItem.Label;
                if (curStringVal.Contains(","))
                {
                    curStringVal = "\"" + curStringVal + "\"";
                }
                outStr += curStringVal;
            }
            return outStr;
        }
        /// <summary>
        /// Lists only the items whose GetBelravelCodeFromListItem result is not null, separated by
        /// ", ". Items without a code add neither a value nor a separator.
        /// </summary>
        public string ToBelravelCodeString()
        {
            string outStr = string.Empty;
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                var itemVal = curItemWrap.Item.AssocListItem;
                var belravelCode = itemVal.GetBelravelCodeFromListItem();
                if (belravelCode != null)
                {
                    if (!string.IsNullOrEmpty(outStr)) { outStr += ", "; }
                    outStr += belravelCode;
                }
            }
            return outStr;
        }

        /// <summary>
        /// Joins the item Oids of all wraps, for example "4, 9".
        /// </summary>
        public string ToIdString()
        {
            string outStr = string.Empty;
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                if (!string.IsNullOrEmpty(outStr)) { outStr += ", "; }
                outStr += curItemWrap.Item.AssocListItem.Oid;
            }
            return outStr;
        }

        public void PutCopyFromEditing(ListItemSet editingResults)
        {
            // A null set is treated as empty, so every current link ends up marked Deleted.
            if (editingResults == null)
            {
                editingResults = new ListItemSet();
            }
            Dictionary<int, ListingToLookupItemWrap> uniqueChk = new Dictionary<int, ListingToLookupItemWrap>();
            Dictionary<int, LookupListItem> isAdded = new Dictionary<int, LookupListItem>();

            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                // Maps each item Oid to its first wrap. Whatever is still in the map after the
                // edited set has been walked is no longer referenced.
                if (curItemWrap.Item.AssocListItem != null && !uniqueChk.ContainsKey(curItemWrap.Item.AssocListItem.Oid))
                {
                    uniqueChk.Add(curItemWrap.Item.AssocListItem.Oid, curItemWrap);
                }
            }
            foreach (HashableXpoObjectWrapper<LookupListItem> editingWrap in editingResults)
            {
                LookupListItem editingItem = editingWrap.Item;
                if (isAdded.ContainsKey(editingItem.Oid))
                {
                    // no point going through it multiple times
                    continue;
                }

                ListingToLookupItemWrap origWrap;
                // The item is already linked, so its status goes back to None, which revives a
                // Deleted link. Removing it from the map keeps it from being marked Deleted below.
                if (uniqueChk.TryGetValue(editingItem.Oid, out origWrap))
                {
                    origWrap.ItemStatus = ListingToLookupItemWrap.Status.None;
                    uniqueChk.Remove(editingItem.Oid);
                }
                else
                {
                    // The item is new, so a link row is created in the owner's session and tied to
                    // the owner and the item, then marked Added so SaveChanges stores it.
                    ListingToLookupItemWrap newAssoc = new ListingToLookupItemWrap(new ListingToLookupItem(this._owner.Session) { AssocListing = this._owner, AssocListItem = editingItem });
                    newAssoc.ItemStatus = ListingToLookupItemWrap.Status.Added;
                    _items.Add(newAssoc);
                }

                // Guards against duplicates in the edited set, so one item cannot get two new
                // links.
                isAdded.Add(editingItem.Oid, editingItem);
            }
            // mark anything not still being referenced as being deleted
            foreach (ListingToLookupItemWrap listingItem in uniqueChk.Values)
            {
                // For example, links A and B edited to {B, C} leave B as None, add C as Added and
                // mark A Deleted.
                listingItem.ItemStatus = ListingToLookupItemWrap.Status.Deleted;
            }
        }

        /// <summary>
        /// Marks every link, so the next SaveChanges deletes all of their rows.
        /// </summary>
        internal void DeleteDueToListingDelete()
        {
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                curItemWrap.ItemStatus = ListingToLookupItemWrap.Status.Deleted;
            }
        }

        /// <summary>
        /// Ignores a row whose Oid matches a stored wrap.
        /// </summary>
        internal void AddItem(ListingToLookupItem newItem)
        {
            var testItemWrap = new ListingToLookupItemWrap(newItem);
            if (!_items.Contains(testItemWrap))
            {
                _items.Add(testItemWrap);
            }
        }

        /// <summary>
        /// Only marks the matching wrap Deleted. The wrap stays in the list until
        /// ResetChangesAfterCommit, and an unknown row is ignored.
        /// </summary>
        internal void RemoveItem(ListingToLookupItem itemToRemove)
        {
            var testItemWrap = new ListingToLookupItemWrap(itemToRemove);
            int foundIndex = _items.IndexOf(testItemWrap);
            if (foundIndex != -1)
            {
                _items[foundIndex].ItemStatus = ListingToLookupItemWrap.Status.Deleted;
            }
        }

        protected void ResetAllStatus()
        {
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                curItemWrap.ClearStatus();
            }
        }


        #region Code that is dependent on states and batching

        /// <summary>
        /// Added and None rows are both saved, since a None row may have been edited. Deleted rows
        /// get Delete.
        /// </summary>
        internal void SaveChanges()
        {
            foreach (ListingToLookupItemWrap curItemWrap in _items)
            {
                if (curItemWrap.ItemStatus == ListingToLookupItemWrap.Status.Added)
                {
                    curItemWrap.Item.Save();
                }
                else if (curItemWrap.ItemStatus == ListingToLookupItemWrap.Status.None)
                {
                    // save because of changes
                    curItemWrap.Item.Save();
                }
                else if (curItemWrap.ItemStatus == ListingToLookupItemWrap.Status.Deleted)
                {
                    curItemWrap.Item.Delete();
                }
            }
        }
        internal void ResetChangesAfterCommit()
        {
            int i=0;
            // The index advances only when the wrap is kept, because RemoveAt moves the next wrap
            // into slot i. Added wraps are kept with their status as is, and None wraps are
            // cleared.
            while (i<_items.Count)
            {
                if (_items[i].ItemStatus == ListingToLookupItemWrap.Status.Deleted)
                {
                    _items.RemoveAt(i);
                }
                else if (_items[i].ItemStatus == ListingToLookupItemWrap.Status.Added)
                {
                    i++;
                }
                else
                {
                    _items[i].ClearStatus();
                    i++;
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Persisted join row between a Listing and a LookupListItem, with optimistic locking enabled.
    /// </summary>
    [OptimisticLocking(true)]
    [Persistent("ListingToLookupItem")]
    public class ListingToLookupItem : XPOCoreObject
    {
        public const string FIELD_AssocListing = "AssocListing";
        [Indexed]
        [Persistent("assocListing")]
        Listing _assocListing;
        /// <summary>
        /// May be null.
        /// </summary>
        [PersistentAlias("_assocListing")]
        public Listing AssocListing
        {
            get { return _assocListing; }
            set
            {
                // The listing is compared by reference, and an equal value raises no change.
                if (value == _assocListing) return;
                Listing oldValue = _assocListing;
                _assocListing = value;
                // While the object loads from the store, XPO sets IsLoading, so values filled in
                // then are not reported as changes.
                if (!IsLoading)
                {
                    OnChanged(FIELD_AssocListing, oldValue, value);
                }
            }
        }

        public const string FIELD_AssocListItem = "AssocListItem";
        /// <summary>
        /// Indexed item reference that takes part in the "ListingToLookupItemMapping" association.
        /// </summary>
        [Indexed]
        [Association("ListingToLookupItemMapping")]
        [Persistent("assocListItem")]
        LookupListItem _assocListItem;
        /// <summary>
        /// May be null.
        /// </summary>
        [PersistentAlias("_assocListItem")]
        public LookupListItem AssocListItem
        {
            get { return _assocListItem; }
            set
            {
                if (IsSame(value, _assocListItem)) return;
                LookupListItem oldValue = _assocListItem;
                _assocListItem = value;
                if (!IsLoading)
                {
                    OnChanged(FIELD_AssocListItem, oldValue, value);
                }
            }
        }



        public ListingToLookupItem() { }
        public ListingToLookupItem(Session s) : base(s) { }
        protected override void OnSaving()
        {
            base.OnSaving();
        }
    }
}
