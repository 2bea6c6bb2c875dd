/*
 * Reads Amazon Book Loader listing files split on tabs. It collects the condition and binding
 * values for mapping, and keeps a record only when it has a sku, product-id or title.
 */
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Listings
{
    /// <summary>
    /// Amazon Book Loader: tab delimited with a header row (sku, product-id, title, ...).
    /// </summary>
    public class AmazonBookLoaderFileReader : HorizontalFileReader
    {
        public AmazonBookLoaderFileReader() : base("\t") { }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord["condition"]);
            AddBSAValue(Bindings, oneRecord["binding"]);
        }

        protected override bool IsCatalogField(string key)
        {
            // No column of this format is treated as a catalog field.
            return false;
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            return oneRecord["sku"] != null || oneRecord["product-id"] != null || oneRecord["title"] != null;
        }
    }
}
