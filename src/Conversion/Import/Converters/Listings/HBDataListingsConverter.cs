/*
 * Fills a Listing from one record of a field-keyed book export, and gathers cross-record data in
 * three dictionaries that the caller must assign before conversion starts. PopulateListing copies
 * and trims each field, looks up list items with defaults for type and language, and normalizes
 * the ISBN. It also appends the listing's inventory id to the entry for its invoice in
 * InvoiceRelations. When BookIDCatalogRelation has entries, ProcessBookCatalogRelations resolves
 * the book's catalog ids to names through CatIDCatNameRelation. It then attaches at most three
 * catalogs, creating and saving any catalog label that does not exist yet.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;


namespace HomeBase.Conversion.Import.Converters.Listings
{
  public class HBDataListingsConverter : ListingConverter
	{
    /// <summary>
		/// Relations between invoice ids and lists of new listings
		/// </summary>
		private Dictionary<string, string> _invoiceRelations;
		/// <summary>
		/// Filled as records are converted: each key is an invoice id and its value is a
		/// comma-joined list of inventory ids, so it must be non-null before any record with an
		/// invoice id is converted.
		/// </summary>
		public Dictionary<string, string> InvoiceRelations
		{
			get { return _invoiceRelations; }
			set { _invoiceRelations = value; }
		}

    /// <summary>
		/// Relations between old BookIDs and their catalog ids
		/// </summary>
    private Dictionary<string, string> _bookIDCatalogRelation;
    /// <summary>
    /// Read-only here; values are comma-separated catalog ids, keyed by the value of the record's
    /// "HB23Bookid" column. Must be non-null, since PopulateListing reads its Count for every
    /// record.
    /// </summary>
    public Dictionary<string, string> BookIDCatalogRelation
    {
      get { return _bookIDCatalogRelation; }
      set { _bookIDCatalogRelation = value; }
    }

    /// <summary>
		/// Relations between old catalog ids and catalog names
		/// </summary>
    private Dictionary<string, string> _catIDCatNameRelation;
    /// <summary>
    /// Read-only here; values are comma-separated catalog names, where a "|" inside a name stands
    /// for a comma.
    /// </summary>
    public Dictionary<string, string> CatIDCatNameRelation
    {
      get { return _catIDCatNameRelation; }
      set { _catIDCatNameRelation = value; }
    }

    #region Protected and Private Methods
    /*****************************************************************************/
    protected override void PopulateListing(ImportRecord oneRecord, Listing listing)
    {
      // An unmatched or empty type falls back to the application default; language below is
      // handled the same way.
      listing.ListingType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.ListingTypeList, oneRecord[BookFields.ListingType.ToString()]);
      if (listing.ListingType == null)
      {
        listing.ListingType = HomeBaseApp.Model.Lists.DefaultListingType;
      }

      listing.Language = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.LanguageList, oneRecord[BookFields.Language.ToString()]);
      if (listing.Language == null)
      {
        listing.Language = HomeBaseApp.Model.Lists.GetDefaultLanguage();
      }

      // Status is passed before quantity, the same argument order UIEEConverter uses.
      listing.Quantity = GetQuantityForQuantityAndStatusFields(oneRecord[BookFields.Status.ToString()], oneRecord[BookFields.Quantity.ToString()]);

			string invoiceID = oneRecord[BookFields.InvoiceID.ToString()];
			if (StringEval.HasValue(invoiceID))
			{
				// Repeated invoice ids accumulate rather than overwrite: inventory ids "A1" then
				// "A2" for invoice "7" leave the entry as "A1,A2".
				if (InvoiceRelations.ContainsKey(invoiceID))
				{
					string buff = InvoiceRelations[invoiceID];
					InvoiceRelations[invoiceID] = string.Format("{0},{1}", buff, listing.InventoryId);
				}
				else
				{
					InvoiceRelations.Add(invoiceID, listing.InventoryId);
				}
			}

      listing.PrimaryName = StringUtil.Trim(oneRecord[BookFields.Title.ToString()], 750);
      listing.Price = RecordConverter.GetDoubleValue(oneRecord[BookFields.Price.ToString()], LIMIT_PRICE);
      listing.Keywords = StringUtil.RemoveLineBreaks(StringUtil.Trim(oneRecord[BookFields.Keywords.ToString()], LIMIT_KEYWORDS));

      listing.MfgName = StringUtil.Trim(oneRecord[BookFields.PublisherName.ToString()], 750);
      listing.MfgPlace = StringUtil.Trim(oneRecord[BookFields.PublisherPlace.ToString()], 750);

      listing.PrimaryCreator = StringUtil.Trim(oneRecord[BookFields.Author.ToString()], 750);
      listing.PrimaryIdent = CleanAndTrimIsbn(oneRecord[BookFields.ISBN.ToString()]);

			// Short identifiers are left-padded to ten digits, so "12345678" becomes "0012345678";
			// empty values stay unpadded.
			if (StringEval.HasValue(listing.PrimaryIdent) && listing.PrimaryIdent.Length < 10)
		  {
			  listing.PrimaryIdent = listing.PrimaryIdent.PadLeft(10, '0');
		  }

      listing.Description = StringUtil.RemoveLineBreaks(StringUtil.Trim(oneRecord[BookFields.Description.ToString()], LIMIT_DESCRIPTION));
      listing.Illustrator = StringUtil.Trim(oneRecord[BookFields.Illustrator.ToString()], 255);

      // The editor column is used as creator only when the author column trimmed to nothing.
      if (StringEval.IsEmpty(listing.PrimaryCreator))
      {
        listing.PrimaryCreator = StringUtil.Trim(oneRecord[BookFields.Editor.ToString()], 750);
      }

      listing.PrivateNotes = StringUtil.RemoveLineBreaks(StringUtil.Trim(oneRecord[BookFields.PrivateNote.ToString()], 255));
      listing.Cost = RecordConverter.GetDoubleValue(oneRecord[BookFields.PrivatePrice.ToString()], LIMIT_PRICE);

      listing.InventoryLocation = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.LocationList, oneRecord[BookFields.InventoryLocation.ToString()]);
      listing.ItemCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BookConditionList, oneRecord[BookFields.BookCondition.ToString()]);
      listing.BindingType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BindingList, oneRecord[BookFields.BindingType.ToString()]);
      listing.Edition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.EditionList, oneRecord[BookFields.Edition.ToString()]);
      listing.CoverCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.JacketConditionList, oneRecord[BookFields.JacketCondition.ToString()]);
      listing.Size = ListingImportHelper.GetSizeForListing(oneRecord[BookFields.Size.ToString()]);
      listing.SignatureType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.SignatureList, oneRecord[BookFields.SignatureType.ToString()]);
      listing.Printing = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.PrintingList, oneRecord[BookFields.Printing.ToString()]);
      listing.Volume = oneRecord[BookFields.Volume.ToString()];
      listing.PageCount = RecordConverter.GetIntegerValue(oneRecord[BookFields.PageCount.ToString()]);
      listing.Synopsis = StringUtil.RemoveLineBreaks(oneRecord[BookFields.Synopsis.ToString()]);

      SetPublisherYearFromString(listing, oneRecord[BookFields.PublisherYear.ToString()]);

      // This raw column name is the key into BookIDCatalogRelation, not the BookID field used as
      // the item id.
      string bookID = oneRecord["HB23Bookid"];

      // An empty relation map skips catalog processing entirely for every record.
      if (this.BookIDCatalogRelation.Count != 0)
      {
        this.ProcessBookCatalogRelations(listing, bookID);
      }
    }

    /*****************************************************************************/
    protected override string GetItemIdFromRecord(ImportRecord oneRecord)
    {
      return oneRecord[BookFields.BookID.ToString()];
    }

    /*****************************************************************************/
    private void ProcessBookCatalogRelations(Listing newListing, string hb23Bookid)
		{
      // Resolves catalog ids to names and links at most three catalogs to the listing, reusing an
      // existing catalog whose label matches exactly, otherwise creating one.
      if (!this.BookIDCatalogRelation.ContainsKey(hb23Bookid)) return;

      string catIDString = this.BookIDCatalogRelation[hb23Bookid];
      string catIDPrev = "";
			int catCount = 0;

			// A plain comma split, used both for the id list and for each name list.
			Regex myRegex = new Regex(",");

			if (StringEval.HasValue(catIDString))
			{
				string[] catIDArray = myRegex.Split(catIDString);
				foreach (string catID in catIDArray)
				{
          // Ids missing from CatIDCatNameRelation are ignored silently and do not count toward the
          // limit.
          if (this.CatIDCatNameRelation.ContainsKey(catID))
          {
            string catNameString = this.CatIDCatNameRelation[catID];
            string[] catNameArray = myRegex.Split(catNameString);

            foreach (string catNameComp in catNameArray)
            {
              // Restores commas inside a name after the comma split: "Art|Design" becomes
              // "Art,Design".
              string catName = catNameComp.Replace("|", ",");
              // catIDPrev holds the previous name component, so only back-to-back repeats are
              // skipped here; a later repeat is caught by the existing-association check below but
              // still counts toward the limit.
              if (catName != null && !catName.Equals("") && !catName.Equals(catIDPrev))
              {
                bool assigned = false;
                // Skip these, because they're not actual catalogs (they are category and state), but resolves to two catalogs with same names
                if (!catName.Equals("Sold") && !catName.Equals("All"))
                {
                  // catCount rises for every accepted name, whether it matched an existing catalog
                  // or created a new one. With names A, B, C, D, the first three are linked and D
                  // is logged and dropped.
                  if (catCount < 3)
                  {
                    // Assign catalog to listing if it is already present in the system
                    // Otherwise assign a new catalog to the listing as long as we haven't hit our three catalog max
                    // If too many catalogs were assigned to this particular listing, log and drop the catalog.
                    foreach (LookupListItem catalog in HomeBaseApp.Model.Lists.CatalogList.ListItems)
                    {
                      // The label comparison is exact and case-sensitive, so "poetry" does not
                      // match an existing "Poetry" and creates a new catalog.
                      if (catName.Equals(catalog.Label))
                      {
                        assigned = true;
                        bool catRelationExists = false;

                        foreach (HashableXpoObjectWrapper<LookupListItem> existingCatalog in newListing.Catalogs)
                        {
                          if (existingCatalog.Item.Oid == catalog.Oid)
                          {
                            catRelationExists = true;
                            break;
                          }
                        }
                        
                        if (!catRelationExists)
                        {
                          HomeBaseApp.Model.Listings.AddAssociationForListing(catalog, newListing);
                        }
                        // Stops at the first catalog with a matching label.
                        break;
                      }
                    }

                    // Create a new catalog for such listing
                    if (!assigned)
                    {
                      // The new catalog is added to the shared CatalogList before saving, so later
                      // names and later records with the same label find it in the loop above
                      // instead of creating it again.
                      LookupListItem newCatalog = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.CatalogList);
                      newCatalog.Label = StringUtil.Trim(catName, 100);
                      newCatalog.Parent = null;

                      HomeBaseApp.Model.Lists.CatalogList.ListItems.Add(newCatalog);
                      newCatalog.Save();

                      newListing.Catalogs.Add(newCatalog);

                      HomeBaseApp.Model.Listings.AddAssociationForListing(newCatalog, newListing);
                    }

                    ++catCount;
                  }
                  else
                  {
                    // Over-limit catalogs are reported both to the import statistics for this
                    // listing and to the log, showing the original component with its "|" still in
                    // place.
                    string message = string.Format(DisplayMessages.Import_ListingTooManyCatalogs, newListing.InventoryId, catNameComp);
                    HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(newListing.InventoryId, message);
                    RecordConverter.log.Info(string.Format("Listing {0} already has 3 associated catalogs. Dropped catalog: {1}", newListing.InventoryId, catNameComp));
                  }
                }
              }

              // Updated for every component, including empty ones and the skipped "Sold" and "All"
              // names.
              catIDPrev = catName;
            }
				  }
			  }
		  }
    }
    #endregion Protected and Private Methods
  }
}
