/*
 * Maps one row of a seller inventory export onto a Listing, using the seller SKU as item id. Title
 * and author share one column and are split on the first " by ". Keyword and description text are
 * built by combining several columns before trimming.
 */
using System;

using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;


namespace HomeBase.Conversion.Import.Converters.Listings
{
  public class SellerEngineConverter : ListingConverter
	{
    #region Protected and Private Methods
    /*****************************************************************************/
    protected override string GetItemIdFromRecord(ImportRecord oneRecord)
    {
      // The "seller-sku" column identifies the item for the base converter.
      return oneRecord["seller-sku"];
    }

    /*****************************************************************************/
    protected override void PopulateListing(ImportRecord oneRecord, Listing listing)
    {
      string title = string.Empty;
      string author = string.Empty;

      string titleString = oneRecord["item-name"];

      if (StringEval.HasValue(titleString))
      {
        // Only the first " by " splits: "Emma by Jane Austen" gives title "Emma" and author "Jane
        // Austen". Without " by " the whole text is the title and the author stays empty.
        int index = titleString.IndexOf(" by ");
        if (index != -1)
        {
          title = titleString.Substring(0, index);
          author = titleString.Remove(0, index + " by ".Length);
        }
        else
          title = titleString;
      }

      listing.PrimaryIdent = CleanAndTrimIsbn(oneRecord["product-id"]);
      listing.PrimaryName = StringUtil.Trim(title, 750);
      listing.PrimaryCreator = StringUtil.Trim(author, 750);
      // The ASIN columns are stored as keywords; this format has no keyword column.
      listing.Keywords = StringUtil.Trim(RecordConverter.CombineMultipleFields(oneRecord, "asin1", "asin2", "asin3"), LIMIT_KEYWORDS);
      listing.ItemCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BookConditionList, oneRecord["item-condition"]);
      // Quantity is parsed directly from its column here, unlike the status-based quantity in
      // other converters.
      listing.Quantity = GetQuantityFromString(oneRecord["quantity"]);

      listing.Price = RecordConverter.GetDoubleValue(oneRecord["price"], LIMIT_PRICE);
      listing.Description = StringUtil.Trim(RecordConverter.CombineMultipleFields(oneRecord, "item-note", "item-description"), LIMIT_DESCRIPTION);
    }
    #endregion Protected and Private Methods
  }
}
