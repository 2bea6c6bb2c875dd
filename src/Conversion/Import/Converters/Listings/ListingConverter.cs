/*
 * Drives listing imports. ConvertRecords may purge first, then passes each record through
 * ConvertOneRow, committing every 1000 records. ConvertOneRow asks the subclass for the item ID,
 * replaces or creates the listing, lets the subclass populate it, defaults the language, saves it,
 * and collects autocomplete values. After the loop, whether it ends normally, by cancellation or
 * by error, catalog and listing counts are registered and the collected illustrator, publisher and
 * place lists are handed to the model. Shared helpers turn status and quantity text into a
 * quantity and split year text into a year plus description text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common.Logging;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters.Listings {
	public abstract class ListingConverter : RecordConverter {

		#region Constants

		private const int LIMIT_INVENTORYID = 40;
		protected const int LIMIT_AUTHOR = 750;
		protected const int LIMIT_TITLE = 750;
		protected const int LIMIT_PUBLISHER = 750;
		protected const int LIMIT_PUBLISHERPLACE = 750;
		protected const int LIMIT_KEYWORDS = 2000;
		protected const int LIMIT_DESCRIPTION = 4000;
		protected const double LIMIT_PRICE = 99999999.99;
		protected const int LIMIT_ISBN = 15;
		protected const int LIMIT_ILLUSTRATOR = 255;
		protected const int LIMIT_PRIVATECOMMENTS = 255;
		/// <summary>
		/// Status texts are compared with StringEval.IsEqualNoCaseNoSpaces, so "Sold Out" matches
		/// "sold out".
		/// </summary>
		private readonly string[] SOLD_OUT_STATUSES = new string[] { "sold", "sold out", "verkauft", "vendido", "vendu", "venduto" };
		private readonly string[] FOR_SALE_STATUSES = new string[] { "for sale", "1", "zu verkaufen", "en venta", "a vendre", "in vendita" };
		private const int QUANTITY_SOLD_OUT = 0;
		private const int QUANTITY_FOR_SALE = 1;
		private const int DEFAULT_QUANTITY = 1;

		#endregion //Constants

		#region Private members

		private bool _generateBookIds;
		/// <summary>
		/// These three lists are cleared at the start of each ConvertRecords run. They gather each
		/// distinct non-empty value in first-seen order.
		/// </summary>
		private readonly List<string> _illustratorsAutoComplete = new List<string>();
		private readonly List<string> _publishersAutoComplete = new List<string>();
		private readonly List<string> _publisherPlacesAutoComplete = new List<string>();
		private readonly List<string> _soldOutStatuses = new List<string>();
		private readonly List<string> _forSaleStatuses = new List<string>();

		#endregion

		#region Constructors

		protected ListingConverter() {
			_soldOutStatuses.AddRange ( SOLD_OUT_STATUSES );
			_forSaleStatuses.AddRange ( FOR_SALE_STATUSES );
		}
		#endregion

		#region Public interface

		/// <summary>
		/// When true, every listing gets a fresh ID from ListingImportHelper.GetNextListingID, and
		/// the record's own ID is ignored.
		/// </summary>
		public bool GenerateBookIds {
			get { return _generateBookIds; }
			set { _generateBookIds = value; }
		}

		public override void ConvertRecords ( List<ImportRecord> importRecords ) {
			// A cancellation before starting returns before any purge or write.
			if ( CancellationRequested ) return;

			if ( PurgeRecords ) {
				DoRecordPurge ();
			}

			UpdateImportStatus ( 0 );
			log.DebugFormat ( "Writing {0} Listings", importRecords.Count );

			int unsavedconvertersCount = 0;
			int counterTotal = 0;
			int committedTotal = 0;
			ListingHelper.MapAllLookupListItems ();
			// The catalog count is taken before the import so that the finally block can report
			// the catalogs added by ProcessBookCatalogs as a difference.
			int initialCatalogCount = HomeBaseApp.Model.Lists.CatalogList.ListItems.Count;


			HBTransaction transaction = HomeBaseApp.Model.Listings.StartTransaction ();
			_illustratorsAutoComplete.Clear ();
			_publishersAutoComplete.Clear ();
			_publisherPlacesAutoComplete.Clear ();
			try {


				foreach ( ImportRecord oneRecord in importRecords ) {

					// Cancelling commits the records already converted in the current batch. The
					// finally block still registers statistics, but the closing log line and the
					// 100% status are skipped.
					if ( CancellationRequested ) {
						transaction.Commit ();
						return;
					}

					//Commit every 1000 records.
					if ( unsavedconvertersCount >= 1000 ) {
						// Before the 1001st record the first 1000 are committed. With 2500
						// records, commits happen after 1000 and 2000, and the last 500 are
						// committed after the loop. committedTotal remembers the count at the last
						// commit.
						HomeBaseApp.Model.ImportStatistics.RegisterImportedListings ( counterTotal );
						transaction.Commit ();
						committedTotal = counterTotal;
						transaction = HomeBaseApp.Model.Listings.StartTransaction ();
						unsavedconvertersCount = 0;
					}
					unsavedconvertersCount++;

					ConvertOneRow ( oneRecord );

					counterTotal++;
					CalculateAndUpdateProgress ( importRecords.Count, counterTotal );
				}

				transaction.Commit ();

			}
			catch (Exception importException) {
				// Only the current batch is rolled back; earlier batches stay committed, and the
				// exception is logged and rethrown.
				transaction.Rollback ();
				counterTotal = committedTotal;
				log.Error ("Error occured importing listings", importException);
				throw;
			}
			finally {

				//Import catalogs and save import statistics 
				HomeBaseApp.Model.Lists.ReloadList(HomeBaseApp.Model.Lists.CatalogList);
				int catalogsCount = HomeBaseApp.Model.Lists.CatalogList.ListItems.Count - initialCatalogCount;
				log.InfoFormat ( "Imported {0} catalogs.",catalogsCount );
				HomeBaseApp.Model.ImportStatistics.RegisterImportedCatalogs ( catalogsCount );
				// After a rollback this registers only the records in committed batches.
				HomeBaseApp.Model.ImportStatistics.RegisterImportedListings ( counterTotal );

				// Reversing puts the value first seen last at the head of each list.
				_illustratorsAutoComplete.Reverse ();
				_publishersAutoComplete.Reverse ();
				_publisherPlacesAutoComplete.Reverse ();
				HomeBaseApp.Model.Listings.SetAutoCompleteValuesForField ( "Illustrator", _illustratorsAutoComplete );
				HomeBaseApp.Model.Listings.SetAutoCompleteValuesForField ( "MfgName", _publishersAutoComplete );
				HomeBaseApp.Model.Listings.SetAutoCompleteValuesForField ( "MfgPlace", _publisherPlacesAutoComplete );
			}
			log.InfoFormat ( "Imported {0} Listing(s).",counterTotal );

			UpdateImportStatus ( 100 );
		}

		#endregion

		protected override void DoRecordPurge () {
			log.Debug ( "Purging Listings" );
			// Runs before any record is written when PurgeRecords is set, so the whole listing
			// inventory is replaced by the import.
			HomeBaseApp.Model.Listings.PurgeAllListings ();
		}

		/// <summary>
		/// The listing must exist and carry its final ID before PopulateListing runs. The language
		/// default is applied afterwards, so any language the subclass set is kept.
		/// </summary>
		protected override void ConvertOneRow ( ImportRecord oneRecord ) {
			string itemId = GetItemIdFromRecord ( oneRecord );
			Listing listing = GetOrCreateListing ( itemId );
			PopulateListing ( oneRecord, listing );

			//If there's no language, then set default language.
			if ( listing.Language == null ) {
				listing.Language = HomeBaseApp.Model.Lists.GetDefaultLanguage ();
			}

			listing.Save ();

			SetAutoCompleteValues ( listing );
		}

		protected abstract void PopulateListing ( ImportRecord oneRecord, Listing listing );

		private void SetAutoCompleteValues ( Listing oneListing )
		{
			// Contains keeps each value once. For a new listing this is not a database query.
			if ( StringEval.HasValue ( oneListing.Illustrator ) && !_illustratorsAutoComplete.Contains ( oneListing.Illustrator )) {
				_illustratorsAutoComplete.Add ( oneListing.Illustrator );
			}
			if ( StringEval.HasValue ( oneListing.MfgName ) && !_publishersAutoComplete.Contains ( oneListing.MfgName )) {
				_publishersAutoComplete.Add ( oneListing.MfgName );
			}
			if ( StringEval.HasValue ( oneListing.MfgPlace ) && !_publisherPlacesAutoComplete.Contains ( oneListing.MfgPlace )) {
				_publisherPlacesAutoComplete.Add ( oneListing.MfgPlace );
			}
		}

		private Listing GetOrCreateListing ( string inventoryId ) {
			string finalInventoryId;

			// GenerateBookIds overrides any ID in the record.
			if ( GenerateBookIds ) {
				//No id is set - generate a new one.
				finalInventoryId = ListingImportHelper.GetNextListingID ();
			}
			else {
				// The record ID is cut to 40 characters. A non-empty ID is registered with
				// RegisterVendorID, and an empty one is replaced by a generated ID and logged in
				// the import statistics.
				finalInventoryId = StringUtil.Trim ( inventoryId, LIMIT_INVENTORYID );
				if ( StringEval.HasValue ( finalInventoryId ) ) {
					HomeBaseApp.Model.Listings.RegisterVendorID ( finalInventoryId );
				}
				else {
					//No id is set - generate a new one.
					finalInventoryId = ListingImportHelper.GetNextListingID ();
					log.Info (String.Format( "A unique id was automatically generated for the listing with bookid: {0}" ,finalInventoryId));
					HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage ( finalInventoryId, String.Format ( DisplayMessages.Import_GeneratedNewListingId, finalInventoryId ) );
				}
			}

			//Load existing listing if that exists.
			Listing listing = HomeBaseApp.Model.Listings.GetListingByInventoryID ( finalInventoryId );
			// An existing listing with the same ID is deleted together with its associations and
			// replaced by a new one. If the file repeats an ID, the later record wins.
			if ( listing != null ) {
				log.Info (String.Format( "A listing with id: {0} already existed in your inventory. The old listing was replaced by the new one.", listing.InventoryId ));
				HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage ( listing.InventoryId, String.Format ( DisplayMessages.Import_ExistingListingIdFound, listing.InventoryId ) );

				//Delete the old listing.
				HomeBaseApp.Model.Listings.DeleteAllAssociationsForListing ( listing );
				listing.Delete ();
				
				//Create new
				listing = HomeBaseApp.Model.Listings.CreateNew ();
			}
			else {
				//It doesn't exist create a new.
				listing = HomeBaseApp.Model.Listings.CreateNew ();
			}

			//Assign inventoryid
			listing.InventoryId = finalInventoryId;

			//Make sure that imported listings are marked for belravel.
			listing.BelravelInclude = true;

			return listing;
		}

		/// <summary>
		/// Tries to set publisher year from a string. E.g. XXXX or XXXX-anything else. MfgYear is currently an int. to satisfy both cases the first four digits found are being used as year. The rest of the string is appended to the description.
		/// </summary>
		/// <param name="listing">The listing to populate.</param>
		/// <param name="publisherYearText">The publisher year.</param>
		public static void SetPublisherYearFromString(Listing listing, string publisherYearText)
		{
			// Example: "1998" parses directly, so MfgYear becomes 1998 and the description is
			// untouched. "1998, first printing" fails the length test, so the year comes from the
			// regex and the whole text is appended to the description. Four characters such as
			// "c.19" fail to convert and are logged; the regex then finds nothing, MfgYear becomes
			// null, and the text is still appended.
			if (StringEval.HasValue(publisherYearText))
			{
				//First try the simple case. in that case parsing to int is enough.
				if (publisherYearText.Trim().Length == 4)
				{
					bool parsed = false;
					try
					{
						listing.MfgYear= Convert.ToInt32 ( publisherYearText );
						parsed = true;
					}
					catch (Exception ex)
					{
						log.Debug(String.Format("Exception occured parsing publisher year directly to number from string: {0}", publisherYearText), ex);
					}
					if (parsed)
						return;
				}

				//Ok So the string contains more than the year. Try to find the first 4 digit number
				listing.MfgYear = TryToGetFirst4DigitNumberFromString(publisherYearText);

				//Append the rest to the listing.
				if (StringEval.HasValue(listing.Description))
				{
					string appendedDescription = String.Format("{0} {1}", listing.Description, publisherYearText);
					// If appending would exceed 4000 characters, the description is kept unchanged
					// and the year text is dropped.
					listing.Description = appendedDescription.Length <= LIMIT_DESCRIPTION ? appendedDescription : listing.Description;
				}
				else
				{
					listing.Description = publisherYearText;
				}
			}
		}

		private static int? TryToGetFirst4DigitNumberFromString(string publisherYearText)
		{
			try
			{
				// This takes the first run of four digits anywhere in the text: "12345" yields
				// 1234. Text with no such run returns null.
				var yearRegex = new Regex(@"(\d{4})");
				if (yearRegex.IsMatch(publisherYearText))
				{
					var match = yearRegex.Match(publisherYearText);
					
					return Convert.ToInt32(match.Value);
				}
			}
			catch (Exception ex)
			{
				log.Debug(String.Format("Exception occured trying to parse 4 digit publisher year from original string {0}", publisherYearText), ex);
			}

			return null;
		}

		protected string CleanAndTrimIsbn ( string isbnValue ) {
			// The ISBN is cleaned with StringUtil.CleanIsbnString and then cut to 15 characters.
			return StringUtil.Trim ( StringUtil.CleanIsbnString ( isbnValue ), LIMIT_ISBN );
		}

		/// <summary>
		/// gets the listing quantity for status
		/// </summary>
		protected int GetQuantityForStatus ( string status ) {
			// if there's no variable, assign a default value of "for sale"

			if (StringEval.IsEmpty ( status ))
				return DEFAULT_QUANTITY;

			// Empty text returns 1. A for-sale match returns 1, a sold-out match returns 0, and
			// any other text, such as "reserved", also returns 1.
			int statusIndex = _forSaleStatuses.FindIndex(delegate(string forSaleStatusToCheck)
				{
                    return StringEval.IsEqualNoCaseNoSpaces(forSaleStatusToCheck, status);
				}
			 );
			if (statusIndex > -1) {
				return QUANTITY_FOR_SALE;
			}

			statusIndex = _soldOutStatuses.FindIndex ( delegate ( string soldStatusToCheck ) {
					return StringEval.IsEqualNoCaseNoSpaces(soldStatusToCheck, status);
				}
			 );
			if (statusIndex > -1) {
				return QUANTITY_SOLD_OUT;
			}

			// standard status
			return QUANTITY_FOR_SALE;
		}

		/// <summary>
		/// Example: status "sold" with quantity "3" gives 3, and with quantity "abc" it gives 0
		/// from the status.
		/// </summary>
		protected int GetQuantityForQuantityAndStatusFields ( string status, string quantity ) {
			// Status
			int resultQuantity = GetQuantityForStatus ( status );

			// if the quantity is defined, use it over the default
			return GetQuantityOrDefault ( quantity,resultQuantity );
		}

		private static int GetQuantityOrDefault ( string quantity, int defaultQuantity ) {
			if ( StringEval.HasValue ( quantity ) ) {
				int quantityVal;
				// Any integer int.TryParse accepts is returned as is, including 0 and negative
				// values. Text like "2.5" fails and falls back to the default.
				bool success = int.TryParse ( quantity, out quantityVal );
				if (success) {
					return quantityVal;
				}
			}
			return defaultQuantity;
		}

		protected int GetQuantityFromString ( string quantity ) {
			// With no status field involved, empty or unparseable quantity text gives the default
			// of 1.
			return GetQuantityOrDefault ( quantity, DEFAULT_QUANTITY );
		}
	}
}
