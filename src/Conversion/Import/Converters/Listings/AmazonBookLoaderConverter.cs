using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using System;

namespace HomeBase.Conversion.Import.Converters.Listings {
	/// <summary>
	/// Converts AmazonBookLoader format listings.
	/// </summary>
	public class AmazonBookLoaderConverter : ListingConverter{
		/// <summary>
		/// Gets ItemId for the specified AmazonBookLoader record.
		/// </summary>
		protected override string GetItemIdFromRecord( ImportRecord oneRecord ) {
			// Blank SKUs come back as null, and the caller then generates an ID.
			return StringUtil.GetStringOrNull ( oneRecord[ "sku" ] );
		}

		/// <summary>
		/// Populate Listing from an AmazonBookLoader record.
		/// </summary>
		/// <param name="oneRecord">Import Record</param>
		/// <param name="listing">Listing to populate</param>
		protected override void PopulateListing( ImportRecord oneRecord, Listing listing ) {

			listing.PrimaryName = StringUtil.Trim ( oneRecord[ "title" ], LIMIT_TITLE );
			listing.PrimaryCreator = StringUtil.Trim ( oneRecord[ "author" ], LIMIT_AUTHOR );
			listing.PrimaryIdent = CleanAndTrimIsbn ( oneRecord[ "product-id" ] );
			listing.MfgName = StringUtil.Trim ( oneRecord[ "publisher" ], LIMIT_PUBLISHER );
			listing.Description = StringUtil.Trim ( oneRecord[ "item-note" ], LIMIT_DESCRIPTION );
			// A missing or unparseable quantity gives 1.
			listing.Quantity = GetQuantityFromString ( oneRecord[ "quantity" ] );
			listing.Price = GetDoubleValue ( oneRecord[ "price" ], LIMIT_PRICE );
			listing.ItemCondition = GetLookupListItem ( HomeBaseApp.Model.Lists.BookConditionList, oneRecord[ "condition" ] );
			listing.BindingType = GetLookupListItem ( HomeBaseApp.Model.Lists.BindingList, oneRecord[ "binding" ] );

			// AmazonBookLoader does not provide listing type
			listing.ListingType = HomeBaseApp.Model.Lists.DefaultListingType;

			// AmazonBookLoader gives no language field, so set to default
			listing.Language = HomeBaseApp.Model.Lists.GetDefaultLanguage();

			// Unlike the other fields, the illustrator is not cut to LIMIT_ILLUSTRATOR.
			listing.Illustrator = oneRecord[ "illustrator" ];

			SetPublisherYearFromString ( listing, oneRecord[ "pub-date" ] );
		}
	}
}
