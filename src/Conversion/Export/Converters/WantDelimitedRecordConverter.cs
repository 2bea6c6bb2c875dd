/*
 * Turns one Want into a WantDelimitedRecord in a single object initializer, holding no state
 * between calls. Prices go through FixDecimalSeperator, and flags and years are written with
 * ToString. Only PrivateNotes passes through StringUtil.RemoveLineBreaks; Keywords is copied
 * unchanged here, unlike in the listing export.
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
    public class WantDelimitedRecordConverter : AbstractRecordConverter<Want, WantDelimitedRecord>
    {
        /// <summary>
        /// Unlike the HomeBase2 want converter, the found flag is exported as its own column, with
        /// no transaction code or counters.
        /// </summary>
        protected override WantDelimitedRecord ConvertRecord(Want exportableItem)
        {
            return new WantDelimitedRecord()
            {

                Author = exportableItem.PrimaryCreator
                ,BindingType = exportableItem.BindingTypeText
                ,ClientId = exportableItem.ClientID
                ,ClientName = exportableItem.ClientName
                ,FirstEditionFlag = exportableItem.IsFirstEdition.ToString()
                ,Isbn = exportableItem.PrimaryIdent
                ,Keywords = exportableItem.Keywords
                ,Language = exportableItem.LanguageText
                ,MustHaveCoverFlag = exportableItem.MustHaveCover.ToString()
                ,MustHaveSignatureFlag = exportableItem.MustHaveSignature.ToString()
                ,PriceMax = FixDecimalSeperator(exportableItem.PriceMax.ToString())
                ,PriceMin = FixDecimalSeperator(exportableItem.PriceMin.ToString())
                ,PrivateNotes = StringUtil.RemoveLineBreaks(exportableItem.PrivateNotes)
                ,Publisher = exportableItem.MfgName
                ,PublisherCountry = exportableItem.MfgCountryText
                ,PublisherYearMax = exportableItem.MfgYearMax.ToString()
                ,PublisherYearMin = exportableItem.MfgYearMin.ToString()
                ,Title = exportableItem.PrimaryName
                ,WantFoundFlag = exportableItem.IsWantFound.ToString()
                ,WantId = exportableItem.WantId
                
            };

        }
    }
}
