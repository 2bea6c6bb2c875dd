/*
 * Holds one catalog's ID and name as strings for delimited export; HorizontalHeader lists both
 * property names, and each property's FieldName gives its column label.
 */
using HomeBase.Conversion.Export.Attributes;


namespace HomeBase.Conversion.Export.Formats
{
    [HorizontalHeader("CatalogId", "CatalogName")]
    public class CatalogDelimitedRecord : IExportRecord
    {
        private string catalogId;
        [FieldName("Catalog ID")]
        public string CatalogId
        {
            get { return catalogId; }
            set { catalogId = value; }
        }

        private string catalogName;
        [FieldName("Catalog Name")]
        public string CatalogName
        {
            get { return catalogName; }
            set { catalogName = value; }
        }

    }

}
