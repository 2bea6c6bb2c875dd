/*
 * Maps records whose column names are the names of BookFields members, and it covers more listing
 * fields than the fixed-format converters. Listing type and language fall back to the application
 * defaults when their lookup fails. Short ISBNs are zero-padded, and a comma-separated category
 * column turns into category associations. The publisher year and catalogs are handled after every
 * plain field, because the year step may append to the description.
 */
using System;
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters.Listings
{

	/// <summary>
	/// Converts custom format listings.
	/// </summary>
	public class CustomFormatListingsConverter : ListingConverter
	{
		protected override void PopulateListing(ImportRecord oneRecord, Listing listing)
		{
			
			// Type
			listing.ListingType = GetLookupListItem(HomeBaseApp.Model.Lists.ListingTypeList, oneRecord[BookFields.ListingType.ToString()]);
			// A null lookup result, from an empty or unmatched value, is replaced by the default
			// listing type.
			if (listing.ListingType == null)
				listing.ListingType = HomeBaseApp.Model.Lists.DefaultListingType;

			// Language
			listing.Language = GetLookupListItem(HomeBaseApp.Model.Lists.LanguageList, oneRecord[BookFields.Language.ToString()]);
			// Setting the default here makes the null check in ConvertOneRow redundant for this
			// format.
			if (listing.Language == null)
				listing.Language = HomeBaseApp.Model.Lists.GetDefaultLanguage();


			// The status column comes first and the quantity column second. A quantity that parses
			// as an integer overrides the 1-or-0 result derived from the status.
			listing.Quantity = GetQuantityForQuantityAndStatusFields ( oneRecord[ BookFields.Status.ToString() ], oneRecord[ BookFields.Quantity.ToString() ] );

			listing.PrimaryName = StringUtil.Trim(oneRecord[BookFields.Title.ToString()], LIMIT_TITLE);
			listing.Price = GetDoubleValue(oneRecord[BookFields.Price.ToString()], LIMIT_PRICE);
			listing.Keywords = StringUtil.Trim(oneRecord[BookFields.Keywords.ToString()], LIMIT_KEYWORDS);
			listing.MfgName = StringUtil.Trim(oneRecord[BookFields.PublisherName.ToString()], LIMIT_PUBLISHER);
			listing.MfgPlace = StringUtil.Trim(oneRecord[BookFields.PublisherPlace.ToString()], LIMIT_PUBLISHERPLACE);
			listing.PrimaryCreator = StringUtil.Trim(oneRecord[BookFields.Author.ToString()], LIMIT_AUTHOR);
			// After cleaning and trimming to 15 characters, an ISBN shorter than 10 is padded on
			// the left below: "12345678" becomes "0012345678". Ten characters or more, such as a
			// 13-digit ISBN, stay unchanged.
			listing.PrimaryIdent = CleanAndTrimIsbn(oneRecord[BookFields.ISBN.ToString()]);

			//Pad with leading zeros to 10 characters
			if (StringEval.HasValue(listing.PrimaryIdent) && listing.PrimaryIdent.Length < 10)
			    listing.PrimaryIdent = listing.PrimaryIdent.PadLeft(10, '0');

			listing.Description = StringUtil.Trim(oneRecord[BookFields.Description.ToString()], LIMIT_DESCRIPTION);
			listing.Illustrator = StringUtil.Trim(oneRecord[BookFields.Illustrator.ToString()], LIMIT_ILLUSTRATOR);
			listing.PrivateNotes = StringUtil.Trim(oneRecord[BookFields.PrivateNote.ToString()], LIMIT_PRIVATECOMMENTS);
			listing.Cost = GetDoubleValue(oneRecord[BookFields.PrivatePrice.ToString()], LIMIT_PRICE);
			listing.InventoryLocation = GetLookupListItem(HomeBaseApp.Model.Lists.LocationList, oneRecord[BookFields.InventoryLocation.ToString()]);
			listing.ItemCondition = GetLookupListItem(HomeBaseApp.Model.Lists.BookConditionList, oneRecord[BookFields.BookCondition.ToString()]);
			listing.BindingType = GetLookupListItem(HomeBaseApp.Model.Lists.BindingList, oneRecord[BookFields.BindingType.ToString()]);
			listing.Edition = GetLookupListItem(HomeBaseApp.Model.Lists.EditionList, oneRecord[BookFields.Edition.ToString()]);
			listing.CoverCondition = GetLookupListItem(HomeBaseApp.Model.Lists.JacketConditionList, oneRecord[BookFields.JacketCondition.ToString()]);
			// Size goes through ListingImportHelper.GetSizeForListing rather than a list lookup,
			// unlike the other lookup fields here.
			listing.Size = ListingImportHelper.GetSizeForListing(oneRecord[BookFields.Size.ToString()]);
			listing.SignatureType = GetLookupListItem(HomeBaseApp.Model.Lists.SignatureList, oneRecord[BookFields.SignatureType.ToString()]);
			listing.Printing = GetLookupListItem(HomeBaseApp.Model.Lists.PrintingList, oneRecord[BookFields.Printing.ToString()]);
			// Volume, and Synopsis below, are copied without a length limit.
			listing.Volume = oneRecord[BookFields.Volume.ToString()];
			listing.PageCount = GetIntegerValue(oneRecord[BookFields.PageCount.ToString()]);
			listing.Synopsis = oneRecord[BookFields.Synopsis.ToString()];
			listing.Weight = GetDoubleValue(oneRecord[BookFields.Weight.ToString()]);
			listing.WeightUnits = GetLookupListItem(HomeBaseApp.Model.Lists.WeightUnitList, oneRecord[BookFields.WeightUnits.ToString()]);

			// categories
			// format: descr1,descr2,descr3...
			if ( StringEval.HasValue ( oneRecord[ BookFields.Categories.ToString() ] ) ) {
				// Each description in, for example, "Fiction,Poetry" is looked up in the category
				// list. Descriptions with no match give null and are skipped, and each match
				// becomes an association with the listing.
				List<string> descrs = StringUtil.SplitString ( oneRecord[ BookFields.Categories.ToString() ], "," );
				foreach ( string descr in descrs ) {
					LookupListItem category = GetLookupListItem ( HomeBaseApp.Model.Lists.CategoryList, descr );
					if ( category != null ) {
						HomeBaseApp.Model.Listings.AddAssociationForListing ( category, listing );
					}
				}
			}

			// This runs after the description is set, because year text that is not a plain year
			// gets appended to it.
			SetPublisherYearFromString ( listing, oneRecord[ BookFields.PublisherYear.ToString() ] );

			ListingImportHelper.ProcessBookCatalogs(listing, oneRecord.Catalogs);
		}

		protected override string GetItemIdFromRecord(ImportRecord oneRecord)
		{
			// The BookID column supplies the item ID. When it is empty, GetOrCreateListing
			// generates one.
			return oneRecord[BookFields.BookID.ToString()];
		}
	}
}
