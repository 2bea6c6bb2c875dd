using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;

namespace HomeBase.Conversion.Export.Converters
{
    /// <summary>
    /// Maps one catalog list item to its id and name.
    /// </summary>
    public class CatalogDelimitedRecordConverter : AbstractRecordConverter<LookupListItem, CatalogDelimitedRecord>
    {
        protected override CatalogDelimitedRecord ConvertRecord(LookupListItem exportableItem)
        {
            return new CatalogDelimitedRecord()
            {
                CatalogId = exportableItem.Oid.ToString()
                ,CatalogName = exportableItem.Label
            };
        }
    }
}
