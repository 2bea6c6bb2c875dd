/*
 * Turns one Listing into a ListingDelimitedRecord in a single object initializer and keeps no
 * state between calls. Money goes through FixDecimalSeperator, and the free-text fields
 * Description, Keywords, PrivateNotes and Synopsis pass through StringUtil.RemoveLineBreaks, while
 * titles and names are copied unchanged. Catalogs, categories and status are taken already
 * formatted from the listing's CatalogNames, CategoryNames and QuantityStatus.
 */
using HomeBase.Conversion.Export.Formats;
using HomeBase.Conversion.Export.Attributes;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.Utilities;


namespace HomeBase.Conversion.Export.Converters
{
    public class ListingDelimitedRecordConverter : AbstractRecordConverter<Listing, ListingDelimitedRecord>
    {
        /// <summary>
        /// Numbers are exported without range checks: a null PageCount or MfgYear becomes an empty
        /// string and zero becomes "0", unlike the UIEE converter, which drops non-positive values.
        /// </summary>
        protected override ListingDelimitedRecord ConvertRecord(Listing exportableItem)
        {
            // Property order here does not set the column order; each property is assigned by
            // name.
            return new ListingDelimitedRecord()
            {
                Author = exportableItem.PrimaryCreator 
                ,Binding = exportableItem.BindingTypeText
                ,BookCondition = exportableItem.ItemConditionText
                ,ListingType = exportableItem.ListingTypeText
                ,Catalogs = exportableItem.CatalogNames
                ,Categories = exportableItem.CategoryNames
                ,Cost = FixDecimalSeperator(exportableItem.Cost.ToString())
                ,Description = StringUtil.RemoveLineBreaks(exportableItem.Description)
                ,Edition = exportableItem.EditionText
                ,Illustrator = exportableItem.Illustrator
                ,Isbn = exportableItem.PrimaryIdent
                ,ItemId = exportableItem.InventoryId
                ,JacketCondition = exportableItem.CoverConditionText
                ,Keywords = StringUtil.RemoveLineBreaks(exportableItem.Keywords)
                ,Language = exportableItem.LanguageText
                ,Location = exportableItem.InventoryLocationText
                ,PageCount = exportableItem.PageCount.ToString()
                ,Price = FixDecimalSeperator(exportableItem.Price.ToString())
                ,Printing = exportableItem.PrintingText
                ,PrivateNotes = StringUtil.RemoveLineBreaks(exportableItem.PrivateNotes)
                ,Publisher = exportableItem.MfgName
                ,PublisherPlace = exportableItem.MfgPlace
                ,PublisherYear = exportableItem.MfgYear.ToString()
                ,Quantity = exportableItem.Quantity.ToString()
                ,Signature = exportableItem.SignatureTypeText
                ,Size = exportableItem.SizeText
                ,Status = exportableItem.QuantityStatus
                ,Synopsis = StringUtil.RemoveLineBreaks(exportableItem.Synopsis)
                ,Title = exportableItem.PrimaryName
                ,Volume = exportableItem.Volume
                ,Weight = exportableItem.Weight.ToString()
                ,WeightUnits = exportableItem.WeightUnitsText
            };
            
        }
  
    }
}
