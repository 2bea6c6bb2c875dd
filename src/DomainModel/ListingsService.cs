/*
 * Manages listings on top of the base service and keeps an in-memory collection of
 * listing-to-lookup-item associations, linking each loaded association onto its listing as a
 * catalog or a category. That collection is loaded once (in the constructor and when the full item
 * list loads), reloaded after a full list reload or after new associations are added, and kept in
 * step between reloads by data-change events that add or remove single entries. Associating
 * listings first counts how many would break the per-listing catalog or category limit and asks
 * the user through a message box before going on. Per-field autocomplete histories are read from
 * an XML settings value in the constructor and written back only when SaveAutoCompleteValues is
 * called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.DataModel.FieldValidation;

using Common.Logging;
using HomeBase.Utilities;

using System.Windows.Forms;

using System.Xml;
using System.IO;


using HBRes = HomeBase.ResourceFiles;

namespace HomeBase.DomainModel
{
	public sealed class ListingsService : BaseService<Listing>
	{
		/// <summary>
		/// Hides the base class logger so that messages from this service are logged under this
		/// class.
		/// </summary>
		private static readonly new ILog log = LogManager.GetLogger(typeof (ListingsService));

		/// <summary>
		/// Cached association rows. DeleteObjectOnRemove is set on this collection, so removing an
		/// entry from it also deletes that persistent object.
		/// </summary>
		private readonly XPCollection<ListingToLookupItem> _listingsAssocList;
		private const int MAXIMUM_NUMBER_OF_AUTOCOMPLETEVALUES = 500; // maximum size of autocomplete lists to keep

		/// <summary>
		/// Keyed by field name; each value is that field's history, with the newest entry last
		/// (GetAutoCompleteHistoryForField reverses it). Stored under the "listings.autocomplete"
		/// setting.
		/// </summary>
		private SerializableDictionary<string, List<string>> allAutoCompleteValues = null;

		public ListingsService(Session attachToSession) : base(attachToSession, "autoinc.listing")
		{
			_listingsAssocList = new XPCollection<ListingToLookupItem>(attachToSession);
			_listingsAssocList.DeleteObjectOnRemove = true;

			// Loads the associations straight away, inside a new transaction if none is open.
			LoadListingAssociations();

			// autocompletion settings
			allAutoCompleteValues = new SerializableDictionary<string, List<string>>();
			// An empty or missing setting skips parsing and leaves the dictionary empty.
			string strXmlAutoComplete = HomeBaseApp.Model.Settings.GetClobSetting("listings.autocomplete");
			if (StringEval.HasValue(strXmlAutoComplete))
			{
				try
				{
					System.IO.StringReader sr = new System.IO.StringReader(strXmlAutoComplete);
					XmlReader xrd = XmlReader.Create(sr);
					allAutoCompleteValues.ReadXml(xrd);
					xrd.Close();
					sr.Close();
				}
				catch (Exception ex)
				{
					// A parse failure is only logged; construction carries on with whatever the
					// dictionary holds.
					log.Warn("Error occured loading previous autocomplete field lists", ex);
				}
			}

			// add dictionary entries any new fields to autocomplete
			if (!allAutoCompleteValues.ContainsKey("Illustrator"))
			{
				// Seeds these three fields so that GetAutoCompleteHistoryForField returns a list
				// for them, possibly an empty one, rather than null.
				allAutoCompleteValues.Add("Illustrator", new List<string>());
			}

			if (!allAutoCompleteValues.ContainsKey("MfgName"))
			{
				allAutoCompleteValues.Add("MfgName", new List<string>());
			}

			if (!allAutoCompleteValues.ContainsKey("MfgPlace"))
			{
				allAutoCompleteValues.Add("MfgPlace", new List<string>());
			}

		}

		
		/// <summary>
		/// Serialises the whole dictionary to an XML string and stores it under the setting key the
		/// constructor reads. Nothing in this class calls it, so changes made through
		/// SetAutoCompleteValuesForField persist only if a caller invokes this.
		/// </summary>
		public void SaveAutoCompleteValues()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			XmlWriter sw = XmlWriter.Create(sb);
			allAutoCompleteValues.WriteXml(sw);
			// Flush before reading the builder; otherwise XML still buffered in the writer would
			// be missing from the saved string.
			sw.Flush();
			string xmlstr = sb.ToString();
			HomeBaseApp.Model.Settings.SetClobSetting("listings.autocomplete", xmlstr);
			sw.Close();
		}

	

		/// <summary>
		/// Affects only associations whose listing is in listings and whose lookup item is in
		/// lookupItems. For example, 2 listings and 1 catalog match at most 2 rows. The rows are
		/// detached from their listings and items and the listings are saved, all in one
		/// transaction.
		/// </summary>
		public void  RemoveListingsFromLookupListItems(ICollection<LookupListItem> lookupItems, ICollection<Listing> listings)
		{
			List<int> listingIds = GetIdsFromListings(listings);
			List<int> lookupIds = GetIdsFromLookupItem(lookupItems);
			XPCollection<ListingToLookupItem> allAssociations = GetAllAssociationsForItems(lookupIds,listingIds);
		
			using (HomeBase.DataModel.HBTransaction trans = StartTransaction())
			{
				RemoveAllListingToLookupItemAssociations(allAssociations);
			
				trans.Commit();
			}

		}


		/// <summary>
		/// Same detaching as above, but for every association of a single lookup item.
		/// </summary>
		public void RemoveAllListingsFromLookupListItem(LookupListItem lookupLisItem)
		{
			XPCollection<ListingToLookupItem> allAssociations = GetAssociationsForLookupListItem(lookupLisItem);
		
			using (HomeBase.DataModel.HBTransaction trans = StartTransaction())
			{
				RemoveAllListingToLookupItemAssociations(allAssociations);
			
				trans.Commit();
			}
		}

		/// <summary>
		/// Counts the rows in the database through Session.Evaluate instead of loading them.
		/// </summary>
		public int GetNumberOfAssociationsForLookupListItem(LookupListItem lookupItem)
		{
			int number =
				(int)
				Session.Evaluate(typeof(ListingToLookupItem),
						CriteriaOperator.Parse("Count()"),
						new BinaryOperator("AssocListItem.Oid", lookupItem.Oid));
			
			return number;
			
		}



		/// <summary>
		/// If any listing would go over its limit, a dialog decides. When all would exceed, the
		/// dialog is OK-only, so the result is never Yes and nothing is added. When only some would
		/// exceed, Yes goes on and AddAssociationForListing skips the over-limit ones. Example: a
		/// catalog item with listings holding 3 and 1 catalogs gives issuesCount 1 of 2, so a
		/// Yes/No dialog. For an item that is neither catalog nor category, every listing counts as
		/// an issue, res stays None, and the method returns.
		/// </summary>
		public void AssociateListingsToLookupListItem(LookupListItem lookupItem, List<Listing> listingsToAssociate)
		{
			int issuesCount = GetNumberOfListingsThatExceedMaximum(lookupItem, listingsToAssociate);
			if(issuesCount != 0)
			{
				DialogResult res = DialogResult.None;
				if(LookupListService.IsCatalogListItem(lookupItem))
				{
					res = ShowDialogForTooManyCatalogs(issuesCount, listingsToAssociate.Count);
				}
				else if(LookupListService.IsCategoryListItem(lookupItem))
				{
					res = ShowDialogForTooManyCategories(issuesCount, listingsToAssociate.Count);
				}

				if(res != DialogResult.Yes)
				{
					return;
				}
			}
			

			foreach(Listing listing in listingsToAssociate)
			{
				AddAssociationForListing(lookupItem, listing);
			}

			// Reloading relinks the cached associations onto their listings, which is how the new
			// rows reach each listing's catalog or category set.
			ReloadAssociations();
		}


		

		public void ReloadAssociations()
		{
			EnsureInSession(ReloadListingAssociations);
		}


		
		/// <summary>
		/// Exceeds only when the sum is strictly above the maximum: 2 current + 1 = 3 is allowed
		/// with a maximum of 3, and 3 + 1 = 4 is not.
		/// </summary>
		public static bool WillListingExceedMaxCatalogs(int currentNumber, int desiredNumberToAdd)
		{
			if ((currentNumber + desiredNumberToAdd) > ListingsService.MAX_VENDORCATS_PER_LISTING)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same rule with the category maximum of 10: 9 + 1 passes and 10 + 1 fails.
		/// </summary>
		public static bool WillListingExceedMaxCategories(int currentNumber, int desiredNumberToAdd)
		{
			if ((currentNumber + desiredNumberToAdd) > MAX_ABECATEGORIES_PER_LISTING)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Zero or a negative quantity reports sold out.
		/// </summary>
		public static string CalcQuantityStatus(int quantity)
		{
			if (quantity > 0)
			{
				return HBRes.UserInterface.Listings_ForSale;
			}
			else
				return HBRes.UserInterface.Listings_SoldOut;
		}

		/// <summary>
		/// Keeps the cached associations in step with single-object changes without a full reload.
		/// Logical delete, undelete and updates leave the cache untouched.
		/// </summary>
		protected override void OnUnknownDataEvent( DataChangeEvent firedEvent)
		{
			// did the Databinding change..need to update our collection
			if(firedEvent.AffectedObject is ListingToLookupItem)
			{
				switch(firedEvent.ChangeType)
				{
					case DataChangeEvent.ChangeStates.Added:
						lock(_listingsAssocList)
						{
							_listingsAssocList.Add(firedEvent.AffectedObject as ListingToLookupItem);
						}
						break;

					case DataChangeEvent.ChangeStates.LogicalDelete:
					case DataChangeEvent.ChangeStates.LogicalUnDelete:
						break;

					case DataChangeEvent.ChangeStates.PhysicalDelete:
						lock(_listingsAssocList)
						{
							_listingsAssocList.Remove(firedEvent.AffectedObject as ListingToLookupItem);
						}
						break;

					case DataChangeEvent.ChangeStates.Updated:
						break;
				}
			}
		}

		protected override void OnFullItemListReloaded()
		{
			// this should happen after reload
			EnsureInSession(ReloadListingAssociations);
		}

		protected override void OnFullItemListLoaded()
		{
			LoadListingAssociations();
		}

		/// <summary>
		/// Runs the work inside the open transaction if there is one; otherwise it starts a
		/// transaction and commits it after the work, so no nested transaction is started.
		/// </summary>
		private void  EnsureInSession(DoWorkDelegate myDelegate)
		{
			if (Session.InTransaction)
			{
				// already in Transaction..don't need to start a new one
				myDelegate();
			}
			else
			{
				using (HomeBase.DataModel.HBTransaction trans = StartTransaction())
				{
					// delegate - do some work
					myDelegate();

					trans.Commit();
				}
			}
		}

		private void LoadListingAssociations()
		{
            EnsureInSession( CheckAssocLoad );	
		}

		protected override string GetPrimaryEventKey()
		{
			return ("LISTINGS");
		}

		/// <summary>
		/// Matches rows whose listing Oid is in listingIds and whose lookup item Oid is in
		/// lookupIds.
		/// </summary>
		private XPCollection<ListingToLookupItem> GetAllAssociationsForItems(List<int> lookupIds, List<int> listingIds)
		{
			CriteriaOperator operatorInListings = new InOperator("AssocListing.Oid", listingIds);
			CriteriaOperator operatorInLookups = new InOperator("AssocListItem.Oid", lookupIds);

			CriteriaOperator operatorAnd = new GroupOperator(GroupOperatorType.And, operatorInListings, operatorInLookups);

			XPCollection<ListingToLookupItem> allAssociations = new XPCollection<ListingToLookupItem>(Session, operatorAnd);
			return allAssociations;


		}

		private XPCollection<ListingToLookupItem> GetAssociationsForLookupListItem(LookupListItem lookupItem)
		{
			XPCollection<ListingToLookupItem> associations =
				new XPCollection<ListingToLookupItem>(Session, CriteriaOperator.Parse("AssocListItem.Oid = ?", lookupItem.Oid));

			return associations;

		}



		/// <summary>
		/// Adds only when the listing is under its limit and the item is a catalog or category;
		/// otherwise it does nothing. The new row is saved and added to the cache and to the item's
		/// list, but it is linked to the listing's catalogs or categories only on the next
		/// LinkAssocToListings.
		/// </summary>
		public void AddAssociationForListing(LookupListItem lookupItem, Listing listingToAssociate)
		{
			if(CanAddAssociationToListing(lookupItem, listingToAssociate))
			{
				ListingToLookupItem assoc = new ListingToLookupItem(Session);
				assoc.AssocListing = listingToAssociate;
				assoc.AssocListItem = lookupItem;
			
				Session.Save(assoc);

				_listingsAssocList.Add(assoc);

				// we save, just so we add to cache as quickly as possible
				lookupItem.AssocListings.Add(assoc);
			}
		}


		/// <summary>
		/// Runs after every load or reload. Rows without a listing are deleted; the rest are added
		/// to their listing as a catalog or category, chosen by the item's list type code.
		/// GetValueOrDefault turns a missing code into 0, and other codes are skipped.
		/// </summary>
		private void LinkAssocToListings()
		{
			lock(_listingsAssocList)
			{
				foreach (ListingToLookupItem assoc in _listingsAssocList)
				{
					// blow away any associations to lookupitems which don't have a matching OID in the DB
					// this would indicate that the Object didn't Exist
					if(assoc.AssocListing == null)
					{
						// Skip the rest, since the switch below dereferences AssocListing.
						assoc.Delete();
						continue;
					}

					switch (assoc.AssocListItem.ListType.ListTypeBelravelCode.GetValueOrDefault() )
					{
						case LookupListService.LOOKUPLIST_ABETYPECODE_CATALOG:
							assoc.AssocListing.AddCatalog(assoc);
							break;

						case LookupListService.LOOKUPLIST_ABETYPECODE_CATEGORY:
							assoc.AssocListing.AddCategory(assoc);
							break;

						default:
							break;
					}
				}
			}
		}


		/// <summary>
		/// If the cache is already loaded, refetches it and relinks; otherwise it does the first
		/// load.
		/// </summary>
		private void ReloadListingAssociations()
		{
			lock(_listingsAssocList)
			{
				if (_listingsAssocList.IsLoaded)
				{
					_listingsAssocList.Reload();
					LinkAssocToListings();
				}
				else
				{
					CheckAssocLoad();
				}
			}
		}

		/// <summary>
		/// The IsLoaded guard makes repeated calls do nothing after the first load.
		/// </summary>
		private void CheckAssocLoad()
		{
			lock(_listingsAssocList)
			{
				if (!_listingsAssocList.IsLoaded)
				{
					_listingsAssocList.Load();
					LinkAssocToListings();
				}
			}

		}

		private static List<int> GetIdsFromListings(ICollection<Listing> listings)
		{
			List<int> listingIds = new List<int>();
			foreach(Listing list in listings)
			{
				listingIds.Add(list.Oid);
			}
			return listingIds;
		}

		private static List<int> GetIdsFromLookupItem(ICollection<LookupListItem> lookupItems)
		{
			List<int> lookupIds = new List<int>();
			foreach(LookupListItem item in lookupItems)
			{
				lookupIds.Add(item.Oid);
			}
			return lookupIds;
		}

		private static void RemoveAllListingToLookupItemAssociations(XPCollection<ListingToLookupItem> allAssociations)
		{
			foreach(ListingToLookupItem assoc in allAssociations)
			{
				RemoveLookupListItemFromListing(assoc);
			}
		}

		/// <summary>
		/// Removes the row from the listing's catalog or category set, depending on the item kind,
		/// and from the item's AssocListings, then saves the listing.
		/// </summary>
		private static void RemoveLookupListItemFromListing(ListingToLookupItem association)
		{
			Listing listingWeAreRemoving = association.AssocListing;

			if(LookupListService.IsCatalogListItem(association.AssocListItem))
			{
				listingWeAreRemoving.RemoveCatalog(association);
			}
			else if(LookupListService.IsCategoryListItem(association.AssocListItem))
			{
				listingWeAreRemoving.RemoveCategory(association);
			}

			association.AssocListItem.AssocListings.Remove(association);
			listingWeAreRemoving.Save();
		}

		/// <summary>
		/// With every listing over the limit it shows an OK-only box, so the caller gets OK and
		/// gives up. Otherwise a Yes/No box shows the failing count, the total, the maximum and a
		/// newline as format arguments.
		/// </summary>
		private static DialogResult ShowDialogForTooManyCategories(int numberThatWouldExceed, int totalNumber)
		{
			string dialogueTitle = HBRes.ErrorMessages.CategoryAssociation_Title;
			string dialogueMessage;
			if(numberThatWouldExceed == totalNumber)
			{
				dialogueMessage = 
					string.Format(HBRes.ErrorMessages.CategoryAssociation_AllListingsWouldExceedMax, ListingsService.MAX_ABECATEGORIES_PER_LISTING);
				return XtraMessageBox.Show(dialogueMessage, dialogueTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
			}
			else
			{
				dialogueMessage = 
					string.Format(HBRes.ErrorMessages.CategoryAssociation_SomeWouldExceedMax, 
					numberThatWouldExceed, totalNumber, ListingsService.MAX_ABECATEGORIES_PER_LISTING, System.Environment.NewLine);
				return XtraMessageBox.Show(dialogueMessage, dialogueTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			}
		}

		private static DialogResult ShowDialogForTooManyCatalogs(int numberThatWouldExceed, int totalNumber)
		{
			string dialogueTitle = HBRes.ErrorMessages.CatalogAssociation_Title;
			string dialogueMessage;
			if(numberThatWouldExceed == totalNumber)
			{
				dialogueMessage = 
					string.Format(HBRes.ErrorMessages.CatalogAssociation_AllWouldExceedMax, ListingsService.MAX_VENDORCATS_PER_LISTING);
				return XtraMessageBox.Show(dialogueMessage, dialogueTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
			}
			else
			{
				dialogueMessage = 
					string.Format(HBRes.ErrorMessages.CatalogAssociation_SomeWouldExceedMax, 
					numberThatWouldExceed, totalNumber, ListingsService.MAX_VENDORCATS_PER_LISTING, System.Environment.NewLine);
				return XtraMessageBox.Show(dialogueMessage, dialogueTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Counts the listings for which CanAddAssociationToListing is false.
		/// </summary>
		private static int GetNumberOfListingsThatExceedMaximum(LookupListItem lookupItem, List<Listing> listingsToAssociate)
		{
			int count = 0;

			foreach(Listing list in listingsToAssociate)
			{
				if(!CanAddAssociationToListing(lookupItem, list))
				{
					count++;
				}
			}

			return count;
		}


		/// <summary>
		/// Checks room for exactly one more association. Items that are neither catalog nor
		/// category are always refused.
		/// </summary>
		private static bool CanAddAssociationToListing(LookupListItem lookupItem, Listing listingToAssociate)
		{

			if(LookupListService.IsCatalogListItem(lookupItem))
			{
				return !ListingsService.WillListingExceedMaxCatalogs(listingToAssociate.Catalogs.Count, 1);
			}
			else if(LookupListService.IsCategoryListItem(lookupItem))
			{
				return !ListingsService.WillListingExceedMaxCategories(listingToAssociate.Categories.Count, 1);
			}

			return false;
		}


		/// <summary>
		/// First listing whose InventoryId matches, or null when none does.
		/// </summary>
		public Listing GetListingByInventoryID(string bookid)
		{
			return GetFirstFoundListingByField("InventoryId", bookid);
		}

		/// <summary>
		/// Deletes every association before every listing, in one transaction.
		/// </summary>
		public void PurgeAllListings()
		{
			using (HomeBase.DataModel.HBTransaction trans = StartTransaction())
			{
				XPCollection<ListingToLookupItem> allAssociations = new XPCollection<ListingToLookupItem>(Session);
				Session.Delete(allAssociations);
				DeleteAll();
				
				trans.Commit();
			}
		}

		/// <summary>
		/// Or-combines one Oid-in-list operator per catalog. An empty catalogIds leaves the
		/// criteria null, which is passed to GetFilteredList as is.
		/// </summary>
		public XPCollection<Listing> GetListingsForExport(List<int> catalogIds)
		{
			CriteriaOperator criteriaList = null;
			foreach(int catalogId in catalogIds)
			{
				List<int> listingIds = HomeBaseApp.Model.Lists.GetListingIdsForAssociations(catalogId);

				CriteriaOperator listingsToCatalogsOperator = new InOperator("Oid", listingIds);

				criteriaList = GroupOperator.Or(criteriaList, listingsToCatalogsOperator);
			}

			return GetFilteredList(criteriaList);
		}

		public static void ValidateListing(Listing listingToValidate)
		{
			MetaTableWrap tableToValidate = HomeBaseApp.Model.MetaService.GetTableByName("Listing");
			
			ObjectValidator.Validate(tableToValidate, listingToValidate);
		}

		/// <summary>
		/// Same as ValidateListing, but passes false as the third argument to the validator.
		/// </summary>
		public static void ValidateListingWithoutUniqueCheck(Listing listingToValidate)
		{
			MetaTableWrap tableToValidate = HomeBaseApp.Model.MetaService.GetTableByName("Listing");
			
			ObjectValidator.Validate(tableToValidate, listingToValidate, false);
		}

		/// <summary>
		/// A listing qualifies when it is valid, marked for inclusion, and either forced or has
		/// TrackUpdated later than BelravelTrackUpdated. It filters the in-memory RawItems rather
		/// than issuing a new query.
		/// </summary>
		public XPCollection<Listing> GetAllListingUpdates()
		{
			CriteriaOperator trackDatesDifferents = 
				CriteriaOperator.Parse(string.Format("{0} > {1}", "TrackUpdated", "BelravelTrackUpdated"));
			CriteriaOperator onlyValidItemsOperator = new BinaryOperator("BelravelValidationStatus", Listing.BelravelValidationStates.Valid);
			CriteriaOperator onlyListingsThatCanGetUploaded = new BinaryOperator("BelravelInclude", true);
			CriteriaOperator overridden = new BinaryOperator("BelravelForceUpdate", true);

			CriteriaOperator overrideOperator =
				GroupOperator.And(overridden, onlyListingsThatCanGetUploaded, onlyValidItemsOperator);

			CriteriaOperator operatorWithinOr =
				GroupOperator.And(trackDatesDifferents, onlyValidItemsOperator, onlyListingsThatCanGetUploaded);

			CriteriaOperator finalOperator = GroupOperator.Or(overrideOperator, operatorWithinOr);
			XPCollection<Listing> validListingUpdates = new XPCollection<Listing>(Session, RawItems, finalOperator);

			return validListingUpdates;
		}

		public bool HasListingsPendingUpload()
		{
			XPCollection<Listing> allListingsWithUpdates = this.GetAllListingUpdates();
			return (allListingsWithUpdates.Count != 0);
		}

		private Listing GetFirstFoundListingByField(string field, object value)
		{
			BinaryOperator byInvId = new BinaryOperator(field, value);

			XPCollection<Listing> byInvIdCol = new XPCollection<Listing>(Session, byInvId);

			if (byInvIdCol.Count > 0)
			{
				return byInvIdCol[0];
			}
			else return null;

		}

		/// <summary>
		/// Counts invalid listings in the database through Session.Evaluate.
		/// </summary>
		public int GetNumberOfInvalidListings()
		{
			int returnedVal =
				(int) Session.Evaluate(
				typeof(Listing),
				CriteriaOperator.Parse("Count()"),
				new BinaryOperator("BelravelValidationStatus", Listing.BelravelValidationStates.Invalid, BinaryOperatorType.Equal));

			return returnedVal;

		}


		/// <summary>
		/// An already logically deleted listing is removed for good. Otherwise a listing that has
		/// an upload action recorded or is marked for inclusion is only flagged as logically
		/// deleted and saved. Any other listing is removed at once. Only physical removals are
		/// registered in the session statistics.
		/// </summary>
		public override void Delete(Listing objectToDelete)
		{
			if(objectToDelete.LogicalDelete)
			{
				DeleteListing(objectToDelete);
				HomeBaseApp.Model.SessionStatistics.RegisterDeletedListing();
			}
			else
			{
				if (objectToDelete.BelravelUploadLastAction.HasValue
					|| objectToDelete.BelravelInclude)
				{
					objectToDelete.LogicalDelete = true;
					objectToDelete.Save();
				}
				else
				{
					DeleteListing(objectToDelete);
					HomeBaseApp.Model.SessionStatistics.RegisterDeletedListing();
				}
			}

		}

		/// <summary>
		/// Associations go before the listing so that no rows are left pointing at a deleted
		/// listing.
		/// </summary>
		private void DeleteListing(  Listing listing )
		{
			DeleteAllAssociationsForListing(listing);
			Session.Delete(listing);
		}


		public void DeleteAllAssociationsForListing( Listing listing )
		{
			XPCollection<ListingToLookupItem> allAssociations = new XPCollection<ListingToLookupItem>(Session, CriteriaOperator.Parse("AssocListing.Oid = ?", listing.Oid));
			Session.Delete(allAssociations);
		}


		/// <summary>
		/// Maps a list type code to the Listing property that holds items of that list. A missing
		/// or unmapped code gives an empty string, which ReCheckValidationForMappingChange treats
		/// as nothing to do.
		/// </summary>
		protected override string GetFieldForListType(LookupListType lookupListType)
		{
			if (lookupListType.ListTypeBelravelCode.HasValue == false)
			{
				return string.Empty;
			}

			switch ((int)lookupListType.ListTypeBelravelCode)
			{
				case LookupListService.LOOKUPLIST_ABETYPECODE_BINDING:
					return "BindingType";

				case LookupListService.LOOKUPLIST_ABETYPECODE_BOOK_CONDITION:
					return "ItemCondition";
                
				case LookupListService.LOOKUPLIST_ABETYPECODE_EDITION:
					return "Edition";
				
				case LookupListService.LOOKUPLIST_ABETYPECODE_JACKET_CONDITION:
					return "CoverCondition";

				case LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE:
					return "Language";

				case LookupListService.LOOKUPLIST_ABETYPECODE_LISTINGTYPE:
					return "ListingType";

				case LookupListService.LOOKUPLIST_ABETYPECODE_LOCATION:
					return "InventoryLocation";

				case LookupListService.LOOKUPLIST_ABETYPECODE_PRINTING:
					return "Printing";

				case LookupListService.LOOKUPLIST_ABETYPECODE_SIGNATURE:
					return "SignatureType";

				case LookupListService.LOOKUPLIST_ABETYPECODE_SIZE:
					return "Size";

				case LookupListService.LOOKUPLIST_ABETYPECODE_WEIGHTUNITS:
					return "WeightUnits";


				default:
					return string.Empty;
			}

		}
		/// <summary>
		/// The InTransaction behaviour also counts matching objects changed in the current,
		/// uncommitted transaction.
		/// </summary>
		protected override bool IsExistingVendorId(string idToCheck)
		{
			BinaryOperator vendor = new BinaryOperator("InventoryId", idToCheck);
			XPCollection<Listing> col = new XPCollection<Listing>(PersistentCriteriaEvaluationBehavior.InTransaction, Session, vendor);
			return (col.Count != 0);
		}



		/// <summary>
		/// Re-saves, in one transaction, every listing whose mapped field refers to the changed
		/// item.
		/// </summary>
		public void ReCheckValidationForMappingChange(LookupListItem listItemChanged)
		{
			string field = GetFieldForListType(listItemChanged.ListType);
			if(StringEval.HasValue(field))
			{
				using (HomeBase.DataModel.HBTransaction trans = StartTransaction())
				{
					CriteriaOperator op = new BinaryOperator(field, listItemChanged);
					XPCollection<Listing> listings = this.GetFilteredList(op);

					foreach(Listing lis in listings)
					{
						lis.Save();
					}
						
					trans.Commit();
				}
			}
		}


		/// <summary>
		/// Truncates the list before storing it, then replaces the field's entry or adds a new one.
		/// </summary>
		public void SetAutoCompleteValuesForField(string fieldName, List<string> autoCompleteValues)
		{
			// limit amount of elements saved in the autocomplete..otherwise the XPCollection can get huge
			autoCompleteValues = LimitAutoCompleteList(autoCompleteValues);

			if (allAutoCompleteValues.ContainsKey(fieldName))
			{
				allAutoCompleteValues[fieldName] = autoCompleteValues;
			}
			else
			{
				allAutoCompleteValues.Add(fieldName, autoCompleteValues);
			}
		}

		/// <summary>
		/// Returns a reversed copy, so the stored list keeps its order: stored [a, b, c] comes back
		/// as [c, b, a]. An unknown field gives null.
		/// </summary>
		public List<string> GetAutoCompleteHistoryForField(string fieldName)
		{
			if (allAutoCompleteValues.ContainsKey(fieldName))
			{
				List<string> reversedList = new List<string>(allAutoCompleteValues[fieldName]);
				reversedList.Reverse();
				return reversedList;
			}
			else return null;
		}






		/// <summary>
		/// Keeps only the first 500 entries: a list of 600 becomes indices 0 to 499. A list of 500
		/// or fewer is returned as the same instance.
		/// </summary>
		private static List<string> LimitAutoCompleteList(List<string> autoCompleteValues)
		{
			// limit amount of elements saved in the autocomplete..otherwise the XPCollection can get huge
			if (autoCompleteValues.Count > MAXIMUM_NUMBER_OF_AUTOCOMPLETEVALUES)
			{
				autoCompleteValues = new List<string>(autoCompleteValues.GetRange(0, MAXIMUM_NUMBER_OF_AUTOCOMPLETEVALUES));
			}

			return autoCompleteValues;
		}

		public const int MAX_VENDORCATS_PER_LISTING = 3;
		public const int MAX_ABECATEGORIES_PER_LISTING = 10;
	}
}
