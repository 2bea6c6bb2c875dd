/*
 * Turns converted book records into listings in the application model. writeRecords builds one
 * Listing per record: it trims text fields to fixed lengths, derives quantities from Status,
 * parses price and cost, resolves lookup lists and attaches catalogs. The work runs in
 * transactions committed every 1000 records, so an error rolls back only the open batch, resets
 * the written count and rethrows. ListingHelper must be set before writeRecords, which calls it
 * first. InvoicesRelations is filled here as records are read, while BookIDCatalogRelation and
 * CatIDCatNameRelation are only read, to resolve catalogs by an old book id.
 */
namespace HomeBase.ConversionEngine
{
	using System;
    using DataModel;
    using DataModel.Exceptions;
    using DataModel.Xpo;
    using HomeBase.DomainModel;
    using HomeBase.ResourceFiles;
    using log4net;
    using System.Collections.Specialized;
	using System.Collections.Generic;
	using System.Globalization;
    using HomeBase.Utilities;
	using System.Text.RegularExpressions;
    using DevExpress.Xpo;

	/// <summary>
	/// Represents the main writer to the book database.
	/// </summary>
	public class DBWriter : Writer
	{
        private static readonly ILog log = LogManager.GetLogger(typeof (DBWriter));

	    #region Variables
        /// <summary>
        /// Counts the records this instance has passed through writeRecords, including records for
        /// which no listing was created. It is reset only in the constructor and, on failure, back
        /// to the last committed total.
        /// </summary>
        private int recordsWritten;
        private ListingImportHelper _listingHelper;

		/// <summary>
		/// Maximum lengths passed to StringUtil.Trim for the matching listing fields.
		/// </summary>
		private const int inventoryIDLimit = 40;
		private const int authorLimit = 750;
		private const int titleLimit = 750;
		private const int publisherLimit = 750;
		private const int pubCityLimit = 80;
		private const int dateLimit = 4;
		private const int keywordsLimit = 2000;
		private const int descriptionLimit = 4000;
		/// <summary>
		/// Upper cap for parsed price and cost, so for example 123456789 is stored as 99999999.99.
		/// </summary>
		private const double priceLimit = 99999999.99;
		private const int isbnLimit = 15;
		private const int illustratorLimit = 255;
		private const int editorLimit = 255;
		private const int privateCommentLimit = 255;
		#endregion

		#region Properties
        /// <summary>
        /// Maps each invoice id found in a record to the inventory ids of the listings carrying it.
        /// NameValueCollection keeps several values under one key.
        /// </summary>
        public NameValueCollection InvoicesRelations { get; private set; }

        /// <summary>
        /// Maps an HB23Bookid value to a comma-separated list of catalog ids.
        /// ProcessBookCatalogRelations reads it.
        /// </summary>
        public NameValueCollection BookIDCatalogRelation { get; set; }

		/// <summary>
		/// Maps a catalog id to comma-separated catalog names. A "|" inside a name stands for a
		/// comma.
		/// </summary>
		public NameValueCollection CatIDCatNameRelation { get; set; }

		public ListingImportHelper ListingHelper
		{
			get { return this._listingHelper; }
			set { this._listingHelper = value; }
		}
		#endregion

		#region Constructor
		public DBWriter()
		{
			this.recordsWritten = 0;
            InvoicesRelations = new NameValueCollection();
            BookIDCatalogRelation = new NameValueCollection();
            CatIDCatNameRelation = new NameValueCollection();			
		}
		#endregion

		#region Methods

		/// <summary>
		/// Writes trailer information into the file format
		/// </summary>
		protected override bool writeTrailer()
		{
			return true;
		}

		/// <summary>
		/// Writes header information into the file format
		/// </summary>
		protected override bool writeHeader()
		{
			return true;
		}

        /// <summary>
        /// Purge all books before writing records
        /// </summary>
        protected override void DoRecordPurge()
        {
            log.Debug("Purging Listings");
            HomeBaseApp.Model.Listings.PurgeAllListings();
        }

		protected override void writeRecords(List<BookRecord> records)
        {
            // A cancellation requested before the call returns at once, leaving status, counts and
            // the model untouched.
            if(CancellationRequested)
            {
                return;
            }

			UpdateImportStatus(0);
            log.DebugFormat("Writing {0} Listings", records.Count);

			ListingsService listingsService = HomeBaseApp.Model.Listings;
            int commitLimit = 0;
            // Only the current culture's currency decimal separator is read. It decides below
            // whether commas in prices and costs are treated as decimal points.
            var numberFormat = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
            // Runs once per call before any record is converted. ListingHelper must have been set,
            // or this throws.
            ListingHelper.MapAllLookupListItems();

		    // Taken before the import so the finally block can report how many catalogs were added
		    // during this call.
		    var catalogsBeforeCount = HomeBaseApp.Model.Lists.CatalogList.ListItems.Count;
	        var transaction = HomeBaseApp.Model.Listings.StartTransaction();
            // Records committed so far. On failure, recordsWritten falls back to this so the
            // counts match the data that survived.
            var recordsCommitted = this.recordsWritten;
            try
            {
                foreach (BookRecord book in records)
                {
                    // A cancellation partway through commits the work done so far and returns. The
                    // finally block still reloads catalogs and registers counts, but the final log
                    // and the 100 percent status are skipped.
                    if (CancellationRequested)
                    {
                        transaction.Commit();
                        return;
                    }

                    
                    // Every 1000 records the open transaction is committed and a new one started.
                    // For example, on record 1001, records 1 to 1000 are committed and commitLimit
                    // restarts at 0 before being raised to 1.
                    if (commitLimit >= 1000)
                    {
                        HomeBaseApp.Model.ImportStatistics.RegisterImportedListings(this.recordsWritten);
                        transaction.Commit();
                        recordsCommitted = this.recordsWritten;
                        transaction = HomeBaseApp.Model.Listings.StartTransaction();
                        commitLimit = 0;
                    }
                    commitLimit++;
                    
                    // Without a default listing type no listing is created for the record, yet the
                    // record is still counted as written below.
                    if(HomeBaseApp.Model.Lists.DefaultListingType != null)
                    {
                        string  inventoryId = String.Empty;

                        Listing newListing = null;
                        // With generateBookids set, every record gets a new id and any BookID in
                        // the input is ignored.
                        if (generateBookids)
                        {
                            inventoryId = ListingImportHelper.GetNextListingID();
                        }
                        else
                        {
                            // The input BookID is cut to 40 characters. An empty result falls back
                            // to a generated id, which is logged and reported in the import
                            // statistics.
                            inventoryId = StringUtil.Trim(book.getValue(BookFields.BookID.ToString()), inventoryIDLimit);
                            if (StringEval.HasValue(inventoryId))
                            {
                                HomeBaseApp.Model.Listings.RegisterVendorID(inventoryId);
                            }
                            else
                            {
                                inventoryId = ListingImportHelper.GetNextListingID();
                                log.Info(String.Format("A unique id was automatically generated for the listing with bookid: {0}", inventoryId));
                                HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(inventoryId, 
                                   String.Format(DisplayMessages.Import_GeneratedNewListingId, inventoryId));
                            }
                        }
                        // An existing listing with the same inventory id is replaced: its
                        // associations and the listing itself are deleted and a fresh one is
                        // created, so no field of the old listing carries over.
                        newListing = listingsService.GetListingByInventoryID(inventoryId);
                        if (newListing != null)
                        {
                            log.Info(String.Format("A listing with id: {0} already existed in your inventory. The old listing was replaced by the new one.", newListing.InventoryId));
                            HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(newListing.InventoryId, 
                                String.Format(DisplayMessages.Import_ExistingListingIdFound, newListing.InventoryId));
                            listingsService.DeleteAllAssociationsForListing(newListing);
							newListing.Delete();
                            newListing = listingsService.CreateNew();
                        }
                        else
                        {
                            newListing = listingsService.CreateNew();
                        }

                        //set Publishing Service Fields.
                        newListing.InventoryId = inventoryId;
                        newListing.BelravelInclude = true;

                        // A product type or language that matches no list item falls back to the
                        // default listing type or default language.
                        newListing.ListingType = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.ListingTypeList, GetValue(book, BookFields.ProductType));
                        if (newListing.ListingType == null)
                        {
                            newListing.ListingType = HomeBaseApp.Model.Lists.DefaultListingType;
                        }

                        newListing.Language = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.LanguageList, GetValue(book, BookFields.Language));
                        if (newListing.Language == null)
                        {
                            newListing.Language = HomeBaseApp.Model.Lists.GetDefaultLanguage();
                        }

                        var status = book.getValue(BookFields.Status.ToString());

                        // Quantities start at zero. With a Status field, "Sold Out" (in any case)
                        // marks one sold, "On Hold" one held, and any other status uses Quantity,
                        // raised to 1 when it is 0 or unparsable. Without a Status field the three
                        // quantity fields are taken as they are, and only when all three are 0 is
                        // one copy made available; for example, Quantity 0 with QuantitySold 2
                        // keeps 0 available.
                        newListing.QuantityAvailable = 0;
                        newListing.QuantityHeld = 0;
                        newListing.QuantitySold = 0;
                        if(status != null)
                        {
                            if(StringEval.IsEqualNoCase(status, "Sold Out"))
                            {
                                newListing.QuantitySold = 1;
                            }
                            else if (StringEval.IsEqualNoCase(status, "On Hold"))
                            {
                                newListing.QuantityHeld = 1;
                            }
                            else
                            {
                                newListing.QuantityAvailable = GetIntegerValue(book, BookFields.Quantity);
                                if (newListing.QuantityAvailable == 0)
                                {
                                    newListing.QuantityAvailable = 1;
                                }
                            }
                        }
                        else
                        {
                            newListing.QuantityAvailable = GetIntegerValue(book, BookFields.Quantity);
                            newListing.QuantityHeld = GetIntegerValue(book, BookFields.QuantityHeld);
                            newListing.QuantitySold = GetIntegerValue(book, BookFields.QuantitySold);
                            if (newListing.QuantityAvailable == 0 && newListing.QuantityHeld == 0 && newListing.QuantitySold == 0)
                            {
                                newListing.QuantityAvailable = 1;
                            }
                        }

                        // Each record with an InvoiceID adds a pair keyed by that id, with this
                        // listing's inventory id as the value.
                        if (book.getValue(BookFields.InvoiceID.ToString()) != null)
                        {
                            var invoiceID = book.getValue(BookFields.InvoiceID.ToString());
                            this.InvoicesRelations.Add(invoiceID, inventoryId);
                        }

                        newListing.PrimaryName = StringUtil.Trim(book.getValue(BookFields.Title.ToString()), 750);
                        try
                        {
                            var price = book.getValue(BookFields.Price.ToString());
                            if (StringEval.HasValue(price))
                            {
                                // Dollar signs are stripped. With a comma separator, "$1,25"
                                // becomes "1.25" and is parsed with the invariant culture.
                                price = price.Replace("$", "");
                                if (numberFormat.Equals(","))
                                {
                                    price = price.Replace(",", ".");
                                }
                                // With a comma separator the cleaned text is parsed with the
                                // invariant culture; otherwise the current culture parses it. Text
                                // that fails to parse lands in the catch below and sets the price
                                // to 0. The parsed value is capped at priceLimit and rounded to
                                // two decimals.
                                double d = numberFormat.Equals(",") ? double.Parse(price, CultureInfo.InvariantCulture) : double.Parse(price);
                                if (d > priceLimit)
                                {
                                    d = priceLimit;
                                }
                                newListing.Price = Math.Round(d, 2);
                            }
                            else
                            {
                                newListing.Price = 0;
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Exception occured converting book price to a number", ex);
                            newListing.Price = 0;
                        }

                        newListing.Keywords = StringUtil.Trim(GetValue(book, BookFields.Keywords), keywordsLimit);
                        newListing.MfgName = StringUtil.Trim(GetValue(book, BookFields.PublisherName), publisherLimit);
                        newListing.MfgCountry = GetCountryForListing(book);
                        var dateValue = book.getValue(BookFields.Year.ToString());
                        dateValue = StringUtil.Trim(dateValue, dateLimit);
                        try
                        {
                            // When the trimmed year converts to an integer it is stored together
                            // with the separate YearText field. When it does not, for example
                            // "c.19", the trimmed text becomes MfgYearText and MfgYear is cleared.
                            newListing.MfgYear = Convert.ToInt32(dateValue);
                            newListing.MfgYearText = GetValue(book, BookFields.YearText);
                        }
                        catch (Exception)
                        {
                            newListing.MfgYearText = dateValue;
                            newListing.MfgYear = null;
                        }
                        newListing.MfgCity = StringUtil.Trim(GetValue(book, BookFields.City), pubCityLimit);
                        newListing.MfgProvState = GetValue(book, BookFields.ProvinceState);
                        newListing.PrimaryCreator = StringUtil.Trim(GetValue(book, BookFields.Author), authorLimit);
                        newListing.PrimaryIdent = StringUtil.Trim(GetValue(book, BookFields.ISBN), isbnLimit);
                        // Identifiers shorter than 10 characters are padded with leading zeros, so
                        // "12345" becomes "0000012345". Longer ones, up to the 15-character limit,
                        // stay as they are.
                        if (StringEval.HasValue(newListing.PrimaryIdent))
                        {
                            if (newListing.PrimaryIdent.Length < 10)
                            {
                                newListing.PrimaryIdent = newListing.PrimaryIdent.PadLeft(10, '0');
                            }
                        }
                        newListing.Description = StringUtil.Trim(GetValue(book, BookFields.Description), descriptionLimit);
                        newListing.Illustrator = StringUtil.Trim(GetValue(book, BookFields.Illustrator), illustratorLimit);
                        newListing.Editor = StringUtil.Trim(GetValue(book, BookFields.Editor), editorLimit);
                        newListing.PrivateNotes = StringUtil.Trim(GetValue(book, BookFields.PrivateNote), privateCommentLimit);
                        try
                        {
                            // Cost follows the same parsing, cap and rounding as price, but a
                            // missing or unparsable value leaves Cost null instead of 0.
                            var cost = book.getValue(BookFields.PrivatePrice.ToString());
                            if (StringEval.HasValue(cost))
                            {
                                cost = cost.Replace("$", "");
                                if (numberFormat.Equals(","))
                                {
                                    cost = cost.Replace(",", ".");
                                }
                                var d = numberFormat.Equals(",") ? double.Parse(cost, CultureInfo.InvariantCulture) : double.Parse(cost);
                                if (d > priceLimit)
                                {
                                    d = priceLimit;
                                }
                                newListing.Cost = Math.Round(d, 2);
                            }
                            else
                                newListing.Cost = null;
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Exception occured converting book cost to a number", ex);
                            newListing.Cost = null;
                        }
                        // Unlike country, which GetCountryForListing can add to its list, these
                        // lookup fields add no new list items here.
                        newListing.InventoryLocation = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.LocationList, GetValue(book, BookFields.PhysicalLocation));
                        newListing.ItemCondition = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.BookConditionList, GetValue(book, BookFields.BookCondition));
                        newListing.BindingType = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.BindingList, GetValue(book, BookFields.Binding));
                        newListing.Edition = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.EditionList, GetValue(book, BookFields.Edition));
                        newListing.CoverCondition = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.JacketConditionList, GetValue(book, BookFields.JacketCondition));
                        newListing.Size = ListingImportHelper.GetSizeForListing(GetValue(book, BookFields.Size));
                        newListing.SignatureType = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.SignatureList, GetValue(book, BookFields.SignatureType));
                        newListing.Printing = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.PrintingList, GetValue(book, BookFields.Printing));
                        newListing.Volume = GetValue(book, BookFields.Volume);

                        // A missing or non-numeric page count is stored as 0 through
                        // GetIntegerValue.
                        newListing.PageCount = GetIntegerValue(book, BookFields.Pages);

                        newListing.Synopsis = GetValue(book, BookFields.Synopsis);
                        // Read by its literal key and used only on the BookIDCatalogRelation path
                        // below.
                        var hB23Bookid = book.getValue("HB23Bookid");
                        var catalogs = book.Catalogs;
                        // Catalogs come from the first source that has data: the record's own
                        // Catalogs list, then BookIDCatalogRelation when it holds any entries,
                        // then the comma-separated Catalog field. Once BookIDCatalogRelation is
                        // not empty, the Catalog field is not consulted, even for records whose id
                        // it lacks.
                        if (catalogs != null && catalogs.Count > 0)
                        {
                            ListingImportHelper.ProcessBookCatalogs(newListing, catalogs);
                        }
                        else if (this.BookIDCatalogRelation.Count != 0)
                        {
                            this.ProcessBookCatalogRelations(newListing, hB23Bookid);
                        }
                        else if (StringEval.HasValue(book.getValue(BookFields.Catalog.ToString())))
                        {
                            catalogs = new List<string>();
                            string catalogs1 = book.getValue(BookFields.Catalog.ToString());
                            List<string> catalogs2 = StringUtil.SplitString(catalogs1, Constants.COMMA_DELIMITER);
                            // Each name from the comma-split field is trimmed of surrounding
                            // spaces before the catalogs are attached.
                            foreach (string catalogName in catalogs2)
                            {
                                catalogs.Add(catalogName.Trim());
                            }
                            ListingImportHelper.ProcessBookCatalogs(newListing, catalogs);
                        }

                        newListing.Save();
                    }

                    this.recordsWritten++;
					this.CalculateAndUpdateProgress(records.Count, this.recordsWritten);
                }

                transaction.Commit();
            }
            catch (Exception fe)
            {
                // The open batch is rolled back and recordsWritten drops to the last committed
                // total before the exception is rethrown to the caller.
                transaction.Rollback();
                this.recordsWritten = recordsCommitted;
                log.Error("Error occured importing listings", fe);
                throw;
            }
		    finally
		    {
                // Runs on success, cancellation and failure. The catalog list is reloaded so its
                // count reflects catalogs created during this call, and the difference from the
                // starting count is reported.
                HomeBaseApp.Model.Lists.ReloadList(HomeBaseApp.Model.Lists.CatalogList);
                var catalogCount = HomeBaseApp.Model.Lists.CatalogList.ListItems.Count - catalogsBeforeCount;
		        log.InfoFormat("Imported {0} catalogs.", catalogCount);
		        HomeBaseApp.Model.ImportStatistics.RegisterImportedCatalogs(catalogCount);
                // After a failure this registers the committed total, because the catch block has
                // already reset recordsWritten.
                HomeBaseApp.Model.ImportStatistics.RegisterImportedListings(this.recordsWritten);
		    }
			// Reached only when the loop ends normally; cancellation and rethrown errors skip this
			// log and the 100 percent status.
			log.InfoFormat("Imported {0} Listing(s).", this.recordsWritten);
			this.UpdateImportStatus(100);
		}

	    /// <summary>
	    /// Returns the country list item that matches the record's Country value. When none matches
	    /// and the value is not empty, it creates a new custom item labelled with the value cut to
	    /// 200 characters, gives it the next free sort number, adds it to the list and saves it. An
	    /// empty value returns whatever the lookup gave.
	    /// </summary>
	    private LookupListItem GetCountryForListing(BookRecord b)
	    {
	        string value = GetValue(b, BookFields.Country);
	        LookupListItem countryMatch = ListingImportHelper.GetLookupListItemForValue(HomeBaseApp.Model.Lists.CountryList, value);
            if (countryMatch == null && StringEval.HasValue(value))
            {
                countryMatch = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.CountryList);
                countryMatch.Parent = null;
                countryMatch.UserSortSequence = ListingImportHelper.GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.CountryList);
                HomeBaseApp.Model.Lists.CountryList.ListItems.Add(countryMatch);
                countryMatch.IsBelravelOwned = false;
                countryMatch.Label = StringUtil.Trim(value, 200);
                countryMatch.Save();
            }
	        return countryMatch;
	    }

	    /// <summary>
	    /// Resolves a record's old book id to catalog ids through BookIDCatalogRelation, then each
	    /// id to names through CatIDCatNameRelation. It links the listing to each catalog by name
	    /// and creates the catalogs that do not exist yet.
	    /// </summary>
	    private void ProcessBookCatalogRelations(Listing newListing, string hb23Bookid)
		{
			string catalogIDs = this.BookIDCatalogRelation.Get(hb23Bookid);
			string prevCatalogName = "";
			int count = 0; //Homebase 2.3 allows a max of 3 catalogs, HB3 allows infinite
             
			//we need to split them to get the catalog id's.
			Regex cmRegex = new Regex(",");
			// An id with no entry in BookIDCatalogRelation yields null, and the listing gets no
			// catalogs from this method.
			if (catalogIDs != null)
			{
				string[] bookCatalogIDs = cmRegex.Split(catalogIDs);
				foreach (string catID in bookCatalogIDs)
				{
					//found the catalog id, need to get the catalog name it's related to.
					string catName = this.CatIDCatNameRelation.Get(catID);
					// A catalog id missing from CatIDCatNameRelation gives a null name and is
					// skipped.
					if (catName == null)
					{
						continue;
					}
					string[] catNames = cmRegex.Split(catName);

					foreach (string cat in catNames)
					{
						// A "|" in a stored name is turned back into a comma, since commas
						// separate names in the relation value; for example, "A|B" becomes "A,B".
						string catalogName = cat.Replace("|", ",");
						// Empty names are skipped, and so is a name equal to the one just
						// processed. Only back-to-back repeats are caught this way, and
						// prevCatalogName carries over from one catalog id to the next.
						if (catalogName != null && !catalogName.Equals("") && !catalogName.Equals(prevCatalogName))
						{
							bool foundCatalog = false;
							// The names "Sold" and "All" are not assigned as catalogs here.
							if (!catalogName.Equals("Sold") && !catalogName.Equals("All"))
							{
								// At most three names are assigned per listing, and each later
								// name is dropped and logged. For example, names A, B, C, D assign
								// A, B and C and report D. A name the listing already has still
								// counts toward the three.
								if (count < 3)
								{
									//add catalog to listing
									foreach (LookupListItem c in HomeBaseApp.Model.Lists.CatalogList.ListItems)
									{
										// Labels are compared with case-sensitive ordinal Equals,
										// so "maps" does not match "Maps" and leads to a new
										// catalog.
										if (catalogName.Equals(c.Label))
										{
											//existing catalog, add this catalog to the newListing and commit.
											foundCatalog = true;
									        // The association is skipped when the listing already
									        // references this catalog by Oid.
									        bool alreadyHasCatalog = false;
									        foreach (var catalogX in newListing.Catalogs)
									        {
									            if (catalogX.Item.Oid == c.Oid)
									            {
									                alreadyHasCatalog = true;
									                break;
									            }
									        }
									        if(!alreadyHasCatalog)
									        {
                                                HomeBaseApp.Model.Listings.AddAssociationForListing(c, newListing);
                                            }
											break;
										}
									}
									//new catalog
									if (!foundCatalog)
									{
                                        // The new catalog takes the name cut to 100 characters and
                                        // is saved. Adding it to CatalogList.ListItems lets later
                                        // names in this import find it in the loop above.
                                        var newCat = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.CatalogList);
                                        newCat.Label = StringUtil.Trim(catalogName, 100);
										newCat.Parent = null;
										HomeBaseApp.Model.Lists.CatalogList.ListItems.Add(newCat);
										newCat.Save();
										newListing.Catalogs.Add(newCat);
                                        HomeBaseApp.Model.Listings.AddAssociationForListing(newCat, newListing);
									}
									count++;
								}
								else
								{
									string message = String.Format(DisplayMessages.Import_ListingTooManyCatalogs, 
									                               newListing.InventoryId, 
									                               cat);
									HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(newListing.InventoryId, 
									                               message);
									log.Info("Listing " + newListing.InventoryId + " already has 3 associated catalogs. Dropped catalog: " + cat);
								}
							}
						}
						prevCatalogName = catalogName;
					}
				}
			}
		}

		/// <summary>
		/// Helper method to get a value from a BookField's string value.
		/// </summary>
		private static string GetValue(BookRecord b, BookFields field)
		{
			return b.getValue(field.ToString());
		}
		
		 /// <summary>
		 /// Method to get an Integer value from a BookRecord.
		 /// </summary>
		 public int GetIntegerValue(BookRecord book, BookFields field)
		 {
		     // A missing, non-numeric or out-of-range value yields 0 instead of throwing: "12"
		     // gives 12, while "12a" and "3.5" give 0.
		     string value = book.getValue(field.ToString());
		     try
		     {
		         return Convert.ToInt32(value);
		     }
		     catch (Exception)
		     {
		         return 0;
		     }
		 }

		#endregion

	}
}
