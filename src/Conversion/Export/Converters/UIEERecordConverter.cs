using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;


namespace HomeBase.Conversion.Export.Converters
{
    /// <summary>
    /// Maps a listing to a UIEE record, leaving optional numeric fields unset when they carry no
    /// useful value.
    /// </summary>
    public class UIEERecordConverter : AbstractRecordConverter<Listing, UIEERecord>
    {

        protected override UIEERecord ConvertRecord(Listing listing)
        {
            UIEERecord xmlIngram = new UIEERecord();

            //this is the local domestic item id
            xmlIngram.ItemId = listing.InventoryId; //Local, Domestic, Item ID. 

            xmlIngram.Isbn = listing.PrimaryIdent;
            xmlIngram.Title = listing.PrimaryName;
            xmlIngram.Author = listing.PrimaryCreator;

            xmlIngram.Illustrator = listing.Illustrator;
            xmlIngram.Keywords = listing.Keywords;
            xmlIngram.BookCondition = listing.ItemConditionText;
            xmlIngram.JacketCondition = listing.CoverConditionText;
            xmlIngram.BindingText = listing.BindingTypeText;
            // A listing without a language leaves the language unset instead of throwing.
            if(null != listing.Language)
                xmlIngram.Language = listing.Language.ItemIsoCode3;
            xmlIngram.Publisher = listing.MfgName;
            xmlIngram.EditionText = listing.EditionText;
            xmlIngram.Printing = listing.PrintingText;
            xmlIngram.PlacePublished = listing.MfgPlace;
            xmlIngram.Size = listing.SizeText;

            // A weight of zero or less is left out, not written as "0".
            if (listing.Weight > 0)
                xmlIngram.Weight = listing.Weight.ToString();

            // Same for page count: null or zero is omitted.
            if (listing.PageCount != null && listing.PageCount > 0)
                xmlIngram.PageCount = listing.PageCount.ToString();

            xmlIngram.Location = listing.InventoryLocationText;

            xmlIngram.Price = FixDecimalSeperator(listing.Price.ToString());
            xmlIngram.Description = listing.Description;
            xmlIngram.Catalogs = listing.CatalogNames;
            //StatusFlag - 
            //1  =  New Arrival (first time posting) | For Sale   (existing listing wit qty > 0 )
            //2  =  Italic #-Inactive|Sold (existing listing wit qty = 0 )
            xmlIngram.Status = listing.Quantity > 0 ? "1" : "2"; 

            // Quantity is written even when zero, alongside status "2".
            xmlIngram.Quantity = listing.Quantity.ToString();

            // A missing or zero year leaves the published date unset.
            if (listing.MfgYear != null && listing.MfgYear > 0)
                xmlIngram.DatePublished = listing.MfgYear.ToString();

            return xmlIngram;
        }
    }
}
