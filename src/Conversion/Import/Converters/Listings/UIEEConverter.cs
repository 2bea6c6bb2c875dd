/*
 * Maps one record keyed by two-letter field tags onto a Listing, using the "UR" tag as the item
 * id. Creator falls back to the editor tag, and keywords and description each merge two tags. Size
 * and location are created when unknown, language goes through RecordConverter.GetLanguage, and
 * quantity comes from a status and a count tag. Catalogs carried on the record are processed last.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;


namespace HomeBase.Conversion.Import.Converters.Listings
{
  public class UIEEConverter : ListingConverter
	{
    #region Protected and Private Methods
    /*****************************************************************************/
    protected override string GetItemIdFromRecord(ImportRecord oneRecord)
    {
      // The "UR" tag identifies the item for the base converter.
      return oneRecord["UR"];
    }

    /*****************************************************************************/
    protected override void PopulateListing(ImportRecord oneRecord, Listing listing)
    {
      listing.PrimaryIdent = CleanAndTrimIsbn(oneRecord["BN"]);
      listing.PrimaryName = StringUtil.Trim(oneRecord["TI"], 750);
      listing.PrimaryCreator = StringUtil.Trim(oneRecord["AA"], 750);
      listing.Illustrator = StringUtil.Trim(oneRecord["AI"], 255);

      // The "AE" tag is used only when "AA" trimmed to nothing.
      if (StringEval.IsEmpty(listing.PrimaryCreator))
      {
        listing.PrimaryCreator = StringUtil.Trim(oneRecord["AE"], 750);
      }

      // "KE" and "MT" are merged into one keyword string before the keyword length limit is
      // applied.
      listing.Keywords = StringUtil.Trim(RecordConverter.CombineMultipleFields(oneRecord, "KE", "MT"), LIMIT_KEYWORDS);
      listing.ItemCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BookConditionList, oneRecord["CN"]);
      listing.CoverCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.JacketConditionList, oneRecord["JK"]);
      listing.BindingType = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BindingList, oneRecord["BD"]);
      // Language uses a dedicated resolver instead of the generic list lookup used for the other
      // coded fields.
      listing.Language = RecordConverter.GetLanguage(oneRecord["LG"]);
      listing.Edition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.EditionList, oneRecord["ED"]);
      listing.Printing = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.PrintingList, oneRecord["PT"]);
      listing.MfgName = StringUtil.Trim(oneRecord["PU"], 750);
      listing.MfgPlace = StringUtil.Trim(oneRecord["PP"], 750);
      listing.Size = RecordConverter.GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.SizeList, oneRecord["TP"]);
      // Weight is read without the price limit applied to PR and stored without setting weight
      // units.
      listing.Weight = RecordConverter.GetDoubleValue(oneRecord["WT"]);
      listing.PageCount = RecordConverter.GetIntegerValue(oneRecord["PG"]);
      listing.InventoryLocation = RecordConverter.GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.LocationList, oneRecord["LO"]);

      listing.Price = RecordConverter.GetDoubleValue(oneRecord["PR"], LIMIT_PRICE);
      listing.Description = StringUtil.Trim(RecordConverter.CombineMultipleFields(oneRecord, "NT", "NC"), LIMIT_DESCRIPTION);
      // "XB" is passed as the status argument and "CO" as the quantity, the same order
      // HBDataListingsConverter uses.
      listing.Quantity = GetQuantityForQuantityAndStatusFields(oneRecord["XB"], oneRecord["CO"]);

      SetPublisherYearFromString(listing, oneRecord["DP"]);

      ListingImportHelper.ProcessBookCatalogs(listing, oneRecord.Catalogs);
    }
    #endregion Protected and Private Methods
  }
}
