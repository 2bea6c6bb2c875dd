/*
 * Maps each listing to one AmazonRecord made of string fields. ProductIdType is "1" only when the
 * listing has an identifier, and empty otherwise. The price passes through FixDecimalSeperator, so
 * the file gets a dot even under a comma culture. Line breaks are removed from the description so
 * the note stays on one row.
 */
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Export.Converters
{
    /// <summary>
    /// Maps one listing to an Amazon Book Loader row; the ISBN is the product id (type 1 = ISBN).
    /// </summary>
    public class AmazonRecordConverter : AbstractRecordConverter<Listing, AmazonRecord>
    {
        protected override AmazonRecord ConvertRecord(Listing exportableItem)
        {
            // When MfgYear has no value, it gives an empty string because a null Nullable formats
            // as empty.
            return new AmazonRecord()
            {
                Sku = exportableItem.InventoryId
                ,ProductId = exportableItem.PrimaryIdent
                ,ProductIdType = StringEval.HasValue(exportableItem.PrimaryIdent) ? "1" : string.Empty
                ,Title = exportableItem.PrimaryName
                ,Author = exportableItem.PrimaryCreator
                ,Illustrator = exportableItem.Illustrator
                ,Condition = exportableItem.ItemConditionText
                ,Binding = exportableItem.BindingTypeText
                ,Publisher = exportableItem.MfgName
                ,PublisherDate = exportableItem.MfgYear.ToString()
                ,Quantity = exportableItem.Quantity.ToString()
                ,Price = FixDecimalSeperator(exportableItem.Price.ToString())
                ,ItemNote = StringUtil.RemoveLineBreaks(exportableItem.Description)
            };
        }
    }
}
