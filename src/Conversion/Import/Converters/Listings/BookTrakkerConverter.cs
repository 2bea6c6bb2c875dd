/*
 * Maps one BookTrakker record onto a listing for the shared import loop in ListingConverter. The
 * creator falls back from the author code to the editor code. Keywords come from two combined
 * fields. A missing language is left for the base class to default.
 */
using System;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters.Listings {
	/// <summary>
	/// Converts BookTrakker format listings.
	/// </summary>
	public class BookTrakkerConverter : ListingConverter{
		protected override string GetItemIdFromRecord( ImportRecord oneRecord ) {
			// The raw "UR" value is returned as is. GetOrCreateListing trims it to 40 characters
			// and generates an ID when it is empty.
			return oneRecord[ "UR" ];
		}

		protected override void PopulateListing( ImportRecord oneRecord, Listing listing) {
			listing.PrimaryIdent = CleanAndTrimIsbn ( oneRecord[ "NC" ] );
			listing.PrimaryName = StringUtil.Trim ( oneRecord[ "TI" ], LIMIT_TITLE );
			listing.PrimaryCreator = StringUtil.Trim ( oneRecord[ "AA" ], LIMIT_AUTHOR );
			// "AE" is used only when "AA" produced an empty creator.
			if ( StringEval.IsEmpty ( listing.PrimaryCreator ) ) {
				listing.PrimaryCreator = StringUtil.Trim ( oneRecord[ "AE" ], LIMIT_AUTHOR );
			}
			listing.Illustrator = StringUtil.Trim ( oneRecord[ "AI" ], LIMIT_ILLUSTRATOR );
			// The two fields are combined first and the keyword limit is applied afterwards, so
			// the limit covers the joined text.
			listing.Keywords = StringUtil.Trim ( CombineMultipleFields(oneRecord,new string[]{"KE","MT"}), LIMIT_KEYWORDS );
			listing.ItemCondition = GetLookupListItem ( HomeBaseApp.Model.Lists.BookConditionList, oneRecord[ "CN" ] );
			listing.BindingType = GetLookupListItem ( HomeBaseApp.Model.Lists.BindingList, oneRecord["BD"] );
			// If GetLanguage yields null, ConvertOneRow assigns the default language after this
			// method returns.
			listing.Language = GetLanguage ( oneRecord[ "LG" ] );
			listing.Edition = GetLookupListItem ( HomeBaseApp.Model.Lists.EditionList, oneRecord[ "ED" ] );
			listing.CoverCondition = GetLookupListItem ( HomeBaseApp.Model.Lists.JacketConditionList, oneRecord[ "JK" ] );
			listing.Printing = GetLookupListItem ( HomeBaseApp.Model.Lists.PrintingList, oneRecord[ "PT" ] );
			listing.MfgName = StringUtil.Trim ( oneRecord[ "PU" ], LIMIT_PUBLISHER );
			listing.MfgPlace = StringUtil.Trim ( oneRecord[ "PP" ], LIMIT_PUBLISHERPLACE );
			listing.Size = GetOrCreateLookupListItem ( HomeBaseApp.Model.Lists.SizeList, oneRecord[ "TP" ] );
			listing.Weight = GetDoubleValue ( oneRecord[ "WT" ] );
			listing.InventoryLocation = GetLookupListItem ( HomeBaseApp.Model.Lists.LocationList, oneRecord[ "LO" ] );
			listing.Price = GetDoubleValue ( oneRecord[ "PR" ],LIMIT_PRICE );
			listing.Description = StringUtil.Trim ( oneRecord[ "NT" ], LIMIT_DESCRIPTION );
			listing.PageCount = GetIntegerValue ( oneRecord[ "PG" ] );
			// A parseable integer in "CO" overrides the quantity derived from the "XB" status.
			listing.Quantity = GetQuantityForQuantityAndStatusFields ( oneRecord[ "XB" ], oneRecord[ "CO" ] );
			// This call follows the "NT" description on purpose, since year text other than a
			// plain year is appended to that description.
			SetPublisherYearFromString ( listing, oneRecord[ "DP" ] );

			ListingImportHelper.ProcessBookCatalogs(listing, oneRecord.Catalogs);
		}
	}
}
