/*
 * Maps one record from a four-letter-coded export onto a Listing, trimming text to fixed lengths
 * and resolving coded values against the application's lookup lists. Size and location values are
 * created as new list items when they are not found, while the other lookups stay unset. Catalogs
 * carried on the record are handed to ListingImportHelper afterwards.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;


namespace HomeBase.Conversion.Import.Converters.Listings
{
  public class HomeBase2ListingsConverter : ListingConverter
	{
    #region Protected and Private Methods
    /*****************************************************************************/
    protected override string GetItemIdFromRecord(ImportRecord oneRecord)
    {
      // The "BOOK" column identifies the item for the base converter.
      return oneRecord["BOOK"];
    }

    /*****************************************************************************/
    protected override void PopulateListing(ImportRecord oneRecord, Listing listing)
    {
      // An unrecognized type falls back to the default listing type; other unmatched lookups are
      // left as returned.
      listing.ListingType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.ListingTypeList, oneRecord["BTYP"]);
      if (listing.ListingType == null)
      {
        listing.ListingType = HomeBaseApp.Model.Lists.DefaultListingType;
      }
      listing.PrimaryCreator = StringUtil.Trim(oneRecord["ANAM"], 750);
      listing.PrimaryName = StringUtil.Trim(oneRecord["TNAM"], 750);

      listing.MfgName = StringUtil.Trim(oneRecord["PBLS"], 750);
      listing.Edition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.EditionList, oneRecord["EDNT"]);

      listing.Keywords = StringUtil.Trim(oneRecord["SUB1"], LIMIT_KEYWORDS);
      listing.Description = StringUtil.Trim(oneRecord["DESC"], LIMIT_DESCRIPTION);
      listing.Price = RecordConverter.GetDoubleValue(oneRecord["PRIC"], LIMIT_PRICE);
      listing.PrimaryIdent = CleanAndTrimIsbn(oneRecord["ISBN"]);

      listing.SignatureType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.SignatureList, oneRecord["SGNT"]);
      listing.BindingType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BindingList, oneRecord["BNDC"]);
      listing.MfgPlace = StringUtil.Trim(oneRecord["PBPL"], 750);
      listing.ItemCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BookConditionList, oneRecord["BOOC"]);
      listing.CoverCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.JacketConditionList, oneRecord["JCKC"]);
      listing.Illustrator = StringUtil.Trim(oneRecord["INAM"], 255);

      // Unlike the plain lookups, size and location add a new list item when the text has no
      // match.
      listing.Size = RecordConverter.GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.SizeList, oneRecord["SIZE"]);
      // Quantity comes from the status column alone; this format has no quantity column.
      listing.Quantity = GetQuantityForStatus(oneRecord["STAT"]);
      listing.Cost = RecordConverter.GetDoubleValue(oneRecord["PPRC"], LIMIT_PRICE);
      listing.PrivateNotes = StringUtil.Trim(oneRecord["PDSC"], 255);
      listing.InventoryLocation = RecordConverter.GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.LocationList, oneRecord["LOCA"]);

      SetPublisherYearFromString(listing, oneRecord["PBYR"]);

      // Runs after all fields are set so catalogs are attached to the populated listing.
      ListingImportHelper.ProcessBookCatalogs(listing, oneRecord.Catalogs);
    }
    #endregion Protected and Private Methods
  }
}
