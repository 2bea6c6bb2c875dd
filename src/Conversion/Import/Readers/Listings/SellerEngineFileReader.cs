/*
 * Reads SellerEngine listing files split on tabs with a header row. It collects only the
 * item-condition values for mapping, and keeps a record that has a seller-sku, product-id or
 * item-name.
 */
namespace HomeBase.Conversion.Import.Readers.Listings
{
    /// <summary>
    /// SellerEngine: tab delimited with a header row (seller-sku, item-name, ...).
    /// </summary>
    public class SellerEngineFileReader : HorizontalFileReader
    {
        public SellerEngineFileReader() : base("\t") { }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord["item-condition"]);
        }

        protected override bool IsCatalogField(string key)
        {
            // No column counts as a catalog field.
            return false;
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return oneRecord["seller-sku"] != null || oneRecord["product-id"] != null || oneRecord["item-name"] != null;
        }
    }
}
