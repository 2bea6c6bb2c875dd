/*
 * Builds one UIEERecord from one Listing and keeps no state between calls. Text fields are copied
 * directly; optional values are written only when present: language as its three-letter ISO code,
 * and weight, page count and year only when positive. Otherwise those properties stay at the
 * record's defaults. The price goes through FixDecimalSeperator, and a two-value status code is
 * chosen from the quantity.
 */
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;


namespace HomeBase.Conversion.Export.Converters
{
    public class UIEERecordConverter : AbstractRecordConverter<Listing, UIEERecord>
    {

        /// <summary>
        /// No counters are kept here; add and delete totals exist only in the HomeBase2 converters.
        /// </summary>
        protected override UIEERecord ConvertRecord(Listing listing)
        {
            UIEERecord retUIEERecord = new UIEERecord();

            //this is the local domestic item id
            retUIEERecord.ItemId = listing.InventoryId; //Local, Domestic, Item ID. 

            retUIEERecord.Isbn = listing.PrimaryIdent;
            retUIEERecord.Title = listing.PrimaryName;
            retUIEERecord.Author = listing.PrimaryCreator;

            retUIEERecord.Illustrator = listing.Illustrator;
            retUIEERecord.Keywords = listing.Keywords;
            retUIEERecord.BookCondition = listing.ItemConditionText;
            retUIEERecord.JacketCondition = listing.CoverConditionText;
            retUIEERecord.BindingText = listing.BindingTypeText;
            // The language object is used, not its display text, so a listing without a language
            // leaves the field unset rather than failing.
            if(null != listing.Language)
                retUIEERecord.Language = listing.Language.ItemIsoCode3;
            retUIEERecord.Publisher = listing.MfgName;
            retUIEERecord.EditionText = listing.EditionText;
            retUIEERecord.Printing = listing.PrintingText;
            retUIEERecord.PlacePublished = listing.MfgPlace;
            retUIEERecord.Size = listing.SizeText;

            // A weight of 0 or less is treated as unknown and omitted.
            if (listing.Weight > 0)
                retUIEERecord.Weight = listing.Weight.ToString();

            // The null check comes first; a page count of 0 is omitted just like a missing one.
            if (listing.PageCount != null && listing.PageCount > 0)
                retUIEERecord.PageCount = listing.PageCount.ToString();

            retUIEERecord.Location = listing.InventoryLocationText;

            retUIEERecord.Price = FixDecimalSeperator(listing.Price.ToString());
            retUIEERecord.Description = listing.Description;
            retUIEERecord.Catalogs = listing.CatalogNames;
            //StatusFlag - 
            //1  =  New Arrival (first time posting) | For Sale   (existing listing wit qty > 0 )
            //2  =  Italic #-Inactive|Sold (existing listing wit qty = 0 )
            retUIEERecord.Status = listing.Quantity > 0 ? "1" : "2"; 

            // The raw quantity is still exported, so a count of 0 appears as "0" alongside status
            // "2".
            retUIEERecord.Quantity = listing.Quantity.ToString();

            // For example, a year of 1954 becomes "1954", while a null or 0 year leaves
            // DatePublished unset.
            if (listing.MfgYear != null && listing.MfgYear > 0)
                retUIEERecord.DatePublished = listing.MfgYear.ToString();

            return retUIEERecord;
        }
    }
}
