using System;
using System.Collections.Generic;
using HomeBase.Soltebex.Services.Utility;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.SoltebexServices.UtilityWebService
{
    /// <summary>
    /// Helper class to perform 2-step updates to lookup code data models.
    /// Step 1 is to retrieve belravel code update deltas via a web service from
    /// Soltebex.  Step 2 applies each delta to the local lookup code model.
    /// </summary>
    class LookupCodeUpdateHelper
    {
        static private readonly Common.Logging.ILog log = Common.Logging.LogManager.GetLogger(typeof(LookupCodeUpdateHelper));

        /// <summary>
        /// Public method to apply web service updates to a lookup code model from list items.
        /// </summary>
        /// <param name="listItemChanges"></param>
        public static UpdateStatistics ApplyListItemChanges( LookupListType lookupListType, ListItem[] listItemChanges )
        {
            List<DeltaPacket> allUpdates = new List<DeltaPacket>();
            foreach (ListItem listItem in listItemChanges)
            {
                allUpdates.Add(new DeltaPacket(listItem));
            }

            return ApplyDelta(lookupListType, allUpdates);
        }

        /// <summary>
        /// Public method to apply web service updates to country lookup code model.
        /// </summary>
        /// <param name="countryLabelChanges"></param>
        public static UpdateStatistics ApplyCountryLabelChanges( LookupListType lookupListType, CountryLabel[] countryLabelChanges )
        {
            List<DeltaPacket> allUpdates = new List<DeltaPacket>();
            foreach (CountryLabel countryLabel in countryLabelChanges)
            {
                allUpdates.Add(new DeltaPacket(countryLabel));
            }
            
            return ApplyDelta(lookupListType, allUpdates);
        }

        /// <summary>
        /// Public method to apply web service updates to language lookup code model.
        /// </summary>
        /// <param name="languageLabelChanges"></param>
        public static UpdateStatistics ApplyLanguageLabelChanges( LookupListType list, LanguageLabel[] languageLabelChanges )
        {
            List<DeltaPacket> allUpdates = new List<DeltaPacket>();
            foreach (LanguageLabel languageLabel in languageLabelChanges)
            {
                allUpdates.Add(new DeltaPacket(languageLabel));
            }

            return ApplyDelta(list, allUpdates);
        }

        /// <summary>
        /// Public method to apply web service updates to listingType lookup code model.
        /// </summary>
        /// <param name="listingTypeChanges"></param>
        public static UpdateStatistics ApplyListingTypeChanges(LookupListType lookupListType, ListingType[] listingTypeChanges)
        {
            List<DeltaPacket> allUpdates = new List<DeltaPacket>();
            foreach (ListingType listType in listingTypeChanges)
            {
                allUpdates.Add(new DeltaPacket(listType));
            }

            return ApplyDelta(lookupListType, allUpdates);
        }

        /// <summary>
        /// Public method to apply web service updates to category lookup code model.
        /// </summary>
        /// <param name="categoryList"></param>
        public static UpdateStatistics ApplyCategoryChanges( LookupListType list, Category[] categoryList )
        {
            List<DeltaPacket> allUpdates = new List<DeltaPacket>();
            foreach (Category category in categoryList)
            {
                allUpdates.Add(new DeltaPacket(category));
            }

            return ApplyDelta(list, allUpdates);
        }

        /// <summary>
        /// Private generic method to update a cache of lookup code list data.
        /// </summary>
        /// <param name="lookupListType"></param>
        /// <param name="allUpdates"></param>
        private static UpdateStatistics ApplyDelta(LookupListType lookupListType, List<DeltaPacket> allUpdates)
        {
            // An empty delta touches nothing and reloads nothing, but it still logs and returns
            // zero counts.
            UpdateStatistics stats = new UpdateStatistics();

            if (allUpdates.Count > 0)
            {
                // Parent links are set in a second pass, after every item in the batch exists, so
                // a child can point to a parent that arrives later in the same delta. The pass is
                // skipped when nothing was created or changed, or when the first pass rolled back.
                if (PerformUpdatesFromDelta(lookupListType, allUpdates, stats))
                {
                    SetParentNodesForUpdates(lookupListType, allUpdates);
                }
                else
                {
                    stats = new UpdateStatistics();
                }

                // so that lookups get cached:
                HomeBaseApp.Model.Lists.ReloadList(lookupListType);
            }

            log.Info(string.Format("Update '{4}' from {5} delta with results: {0} new, {1} updated, {2} reactivated, {3} deactivated", 
                        stats.TotalNew, 
                        stats.TotalUpdated, 
                        stats.TotalReactivated, 
                        stats.TotalDeactivated,
                        lookupListType.Label,
                        allUpdates.Count ));

            return stats;
        }


        /// <summary>
        /// Returns true only if at least one item was created or changed. A failure rolls back the
        /// whole batch and returns false.
        /// </summary>
        private static bool PerformUpdatesFromDelta(LookupListType lookupListType, List<DeltaPacket> allUpdates, UpdateStatistics statistics)
        {
            bool ok = false;

            using (HBTransaction trans = HomeBaseApp.Model.Lists.StartTransaction())
            {
                try
                {
                    foreach (DeltaPacket oneUpdate in allUpdates)
                    {
                        // This runs before the lookup and the comparison so that a 0 and a null
                        // parent are treated as the same value, and a 0 is never stored as a
                        // parent code.
                        if (oneUpdate.ParentBelravelCode == 0)
                        {
                            // BELRAVEL web service sometimes sends 0 when it means null
                            oneUpdate.ParentBelravelCode = null;
                        }

                        LookupListItem existingItem = HomeBaseApp.Model.Lists.GetItemByBelravelCode(
                            lookupListType,
                            oneUpdate.ItemBelravelCode.Value);

                        if (existingItem == null)
                        {
                            CreateNewLookupListItem(lookupListType, oneUpdate);
                            ok = true;
                            statistics.IncNew();
                        }
                        else
                        {
                            if (IsDifferentFromExistingItem(oneUpdate, existingItem))
                            {
                                bool wasActive = existingItem.IsBelravelActive;
                                UpdateItemFromChanges(oneUpdate, existingItem);
                                ok = true;
                                statistics.IncUpdated();
                                // Reactivated and deactivated items are also counted as updated,
                                // so TotalUpdated includes them.
                                if (!wasActive && existingItem.IsBelravelActive)
                                {
                                    statistics.IncActivate();
                                }
                                else
                                    if (wasActive && !existingItem.IsBelravelActive)
                                    {
                                        statistics.IncDeactivate();
                                    }

                            }
                        }
                    }

                    // All items in the delta are committed together. An exception in any item
                    // rolls back every earlier item in the batch, and the caller discards the
                    // counts already added to the statistics.
                    trans.Commit();
                }
                catch (Exception e)
                {
                    log.Error("Error occured applying updates from server", e);
                    trans.Rollback();
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Moves items under their new parent and keeps the IsLeaf flags in step. An old parent
        /// left with no children becomes a leaf, and a new parent stops being one. Every item in
        /// the delta is looked up again, so each one must already exist after the first pass.
        /// </summary>
        private static void SetParentNodesForUpdates(LookupListType lookupListType, List<DeltaPacket> allUpdates)
        {
            //
            // Next pass: calculate parent rels
            //
            using (HBTransaction trans = HomeBaseApp.Model.Lists.StartTransaction())
            {
                try
                {
                    foreach (DeltaPacket oneUpdate in allUpdates)
                    {
                        LookupListItem itemWithNewParent = HomeBaseApp.Model.Lists.GetItemByBelravelCode(
                            lookupListType, oneUpdate.ItemBelravelCode.Value);

                        // An item whose parent is a root node counts as having no parent, so it
                        // can be compared with a null parent code from the web service.
                        int? oldParentBelravelCode = itemWithNewParent.Parent == null ||       // if no parent 
                                                itemWithNewParent.Parent.IsRoot ?         // || parent is a root node
                                                    (int?)null :                          // then there was no parent
                                                    itemWithNewParent.Parent.ItemBelravelCode; // else get parent belravel code

                        int? newParentBelravelCode = itemWithNewParent.ParentItemBelravelCode;      // from the web service update data

                        if (newParentBelravelCode != oldParentBelravelCode)
                        {
                            LookupListItem oldParentItem = itemWithNewParent.Parent;

                            // If the parent code is not found in this list, the lookup result
                            // becomes the parent, so the item may end up with no parent.
                            LookupListItem newParentItem = newParentBelravelCode == null ?
                                null : HomeBaseApp.Model.Lists.GetItemByBelravelCode(lookupListType, (int)newParentBelravelCode);

                            itemWithNewParent.Parent = newParentItem;

                            itemWithNewParent.Save();

                            // Root nodes are never marked as leaves, even when they have no
                            // children left.
                            if (oldParentItem != null && // if old parent
                                !oldParentItem.HasChildren && // and parent has no more children
                                !oldParentItem.IsRoot)        // and not a root node
                            {
                                oldParentItem.IsLeaf = true; // then mark it as leaf
                                oldParentItem.Save();          // persist
                            }
                            if (newParentItem != null && // if new parent item
                                newParentItem.IsLeaf == true)  // and marked as leaf
                            {
                                newParentItem.IsLeaf = false; // then clear leaf flag
                                newParentItem.Save();        // persist
                            }
                        }
                        else if (oldParentBelravelCode == null)
                        {
                            // item may have been reactivated, and newly put at the root level
                            itemWithNewParent.Parent = null;
                            itemWithNewParent.Save();
                        }
                    }

                    trans.Commit();
                }
                catch (Exception e)
                {
                    log.Error("Error occured applying updates from server", e);
                    trans.Rollback();
                }
            }
        }

        /// <summary>
        /// When a field in the delta is null, the stored value is kept. The parent code is the
        /// exception: it is always overwritten, so null clears it.
        /// </summary>
        private static void UpdateItemFromChanges(DeltaPacket oneUpdate, LookupListItem existingItem)
        {
            existingItem.ParentItemBelravelCode = oneUpdate.ParentBelravelCode;
            existingItem.BelravelSortSequence = oneUpdate.SortOrder == null ? existingItem.BelravelSortSequence : (int)oneUpdate.SortOrder;
            existingItem.IsBelravelActive = oneUpdate.IsActive == null ? existingItem.IsBelravelActive : (bool)oneUpdate.IsActive;
            existingItem.ItemBelravelSeqUpdt = oneUpdate.SeqUpdt == null ? existingItem.ItemBelravelSeqUpdt : (int)oneUpdate.SeqUpdt;

            existingItem.ItemIsoCode2 = oneUpdate.Iso2 ?? existingItem.ItemIsoCode2;
            existingItem.ItemIsoCode3 = oneUpdate.Iso3 ?? existingItem.ItemIsoCode3;
            existingItem.Label = oneUpdate.Label ?? existingItem.Label;
            existingItem.Summary = oneUpdate.Summary ?? existingItem.Summary; 

            existingItem.Save();
        }

        /// <summary>
        /// Compared in the same way UpdateItemFromChanges applies values: a null number or flag
        /// counts as equal. Strings are different here, because a null string is compared as is,
        /// while the update keeps the old value. ISO codes ignore case and labels do not.
        /// </summary>
        private static bool IsDifferentFromExistingItem(DeltaPacket oneUpdate, LookupListItem existingItem)
        {
            bool isDifferent = true;

            if (existingItem.ParentItemBelravelCode == oneUpdate.ParentBelravelCode &&
                existingItem.BelravelSortSequence == (oneUpdate.SortOrder == null ? existingItem.BelravelSortSequence : (int)oneUpdate.SortOrder) &&
                existingItem.IsBelravelActive == (oneUpdate.IsActive == null ? existingItem.IsBelravelActive : (bool)oneUpdate.IsActive) &&
                existingItem.ItemBelravelSeqUpdt == (oneUpdate.SeqUpdt == null ? existingItem.ItemBelravelSeqUpdt : (int)oneUpdate.SeqUpdt) &&
                StringEval.IsEqualNoCase(existingItem.ItemIsoCode2, oneUpdate.Iso2) &&
                StringEval.IsEqualNoCase(existingItem.ItemIsoCode3, oneUpdate.Iso3) &&
                StringEval.IsEqual(existingItem.Label, oneUpdate.Label) &&
                StringEval.IsEqual(existingItem.Summary, oneUpdate.Summary)
               )
            {
                isDifferent = false;
            }

            return isDifferent;
        }

        /// <summary>
        /// A new item starts as an active, non-root leaf unless the delta says it is inactive. Its
        /// parent link is set later in the second pass.
        /// </summary>
        private static void CreateNewLookupListItem(LookupListType lookupListType, DeltaPacket oneUpdate)
        {
            LookupListItem newItem = HomeBaseApp.Model.Lists.CreateLookupListItem();
            newItem.ListType = lookupListType;
            newItem.ItemBelravelCode = oneUpdate.ItemBelravelCode;
            newItem.ParentItemBelravelCode = oneUpdate.ParentBelravelCode;
            newItem.BelravelSortSequence = oneUpdate.SortOrder;
            newItem.UserSortSequence = null;
            newItem.IsBelravelActive = oneUpdate.IsActive == null ? true : (bool)oneUpdate.IsActive;
            newItem.IsBelravelOwned = true;
            newItem.IsRoot = false;
            newItem.IsLeaf = true;
            newItem.ItemBelravelSeqUpdt = oneUpdate.SeqUpdt;

            newItem.ItemIsoCode2 = oneUpdate.Iso2;
            newItem.ItemIsoCode3 = oneUpdate.Iso3;
            newItem.Label = oneUpdate.Label;
            newItem.Summary = oneUpdate.Summary;

            newItem.Save();
        }
    }
}
