/*
 * Maps one BookRouter record onto a listing, field by field, for the shared import loop in
 * ListingConverter. Some values can come from any of several field codes, and GetOneOfFieldValues
 * picks among them. The two note fields are merged by CombineMultipleFields into the description.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using System;

namespace HomeBase.Conversion.Import.Converters.Listings {
	/// <summary>
	/// Converts BookRouter format listings.
	/// http://www.bookrouter.com/923.htm
	/// </summary>
	public class BookRouterConverter : ListingConverter{

		protected override string GetItemIdFromRecord( ImportRecord oneRecord ) {
			// The item ID is whatever GetOneOfFieldValues returns for "UR" or "RE". An empty
			// result makes GetOrCreateListing generate a new ID.
			return GetOneOfFieldValues ( oneRecord, new string[] { "UR", "RE" } );
		}

		protected override void PopulateListing( ImportRecord oneRecord, Listing listing ) {

			listing.PrimaryIdent = CleanAndTrimIsbn ( GetOneOfFieldValues ( oneRecord, new string[] { "IS", "BN", "CI" } ) );
			listing.PrimaryName = StringUtil.Trim ( oneRecord[ "TI" ], LIMIT_TITLE );
			listing.PrimaryCreator = StringUtil.Trim ( oneRecord[ "AA" ], LIMIT_AUTHOR );
			listing.Illustrator = StringUtil.Trim ( oneRecord[ "AI" ], LIMIT_ILLUSTRATOR );
			// This runs after "AA" has been read, so "AE" fills the creator only when the "AA"
			// value came out empty.
			if ( StringEval.IsEmpty ( listing.PrimaryCreator ) ) {
				// may have an editor, but not an author
				listing.PrimaryCreator = StringUtil.Trim ( oneRecord[ "AE" ], LIMIT_AUTHOR );
			}
			listing.Keywords = StringUtil.Trim ( oneRecord[ "KE" ], LIMIT_KEYWORDS );
			listing.ItemCondition = GetLookupListItem ( HomeBaseApp.Model.Lists.BookConditionList, oneRecord[ "CN" ] );
			listing.CoverCondition = GetLookupListItem ( HomeBaseApp.Model.Lists.JacketConditionList, oneRecord[ "JK" ] );
			listing.Edition = GetLookupListItem ( HomeBaseApp.Model.Lists.EditionList, oneRecord[ "ED" ] );
			listing.MfgName = StringUtil.Trim ( oneRecord[ "PU" ], LIMIT_PUBLISHER );
			listing.MfgPlace = StringUtil.Trim ( oneRecord[ "PP" ], LIMIT_PUBLISHERPLACE );
			listing.Size = GetOrCreateLookupListItem ( HomeBaseApp.Model.Lists.SizeList, oneRecord[ "TP" ] );
			listing.PageCount = StringUtil.ConvertToNullableInt ( oneRecord[ "PG" ] );
			listing.Price = GetDoubleValue ( oneRecord[ "PR" ], LIMIT_PRICE );
			listing.Description = StringUtil.Trim ( CombineMultipleFields ( oneRecord, new string[] {"NT", "NC"}), LIMIT_DESCRIPTION );
			string strbindingTypeStr = GetOneOfFieldValues ( oneRecord, new string[] {"BD","PT" } );
			listing.BindingType = GetLookupListItem ( HomeBaseApp.Model.Lists.BindingList, strbindingTypeStr );
			// "XB" is passed as the status and "CO" as the quantity. A "CO" value that parses as
			// an integer wins; otherwise the status decides between 0 and 1.
			listing.Quantity = GetQuantityForQuantityAndStatusFields(oneRecord["XB"],oneRecord["CO"]);

			// This must run after the description is set, because year text that is not a plain
			// four-character year is appended to the description.
			SetPublisherYearFromString ( listing, oneRecord[ "DP" ] );

			// Catalogs are handled last, after every field. ConvertRecords counts the catalogs
			// added this way once the whole import finishes.
			ListingImportHelper.ProcessBookCatalogs(listing, oneRecord.Catalogs);
		}
	}
}
