/*
 * Reads delimited want files whose columns the user mapped to WantFields names. The delimiter,
 * header-row flag and header mapping all go to the base reader, and a record is kept when any key
 * want field is set.
 */
using System.Collections.Generic;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Wants
{
    /// <summary>
    /// Delimited wants whose columns were mapped to WantFields names in the wizard.
    /// </summary>
    public class CustomWantFileReader : CustomHeaderMappedFileReader
    {
        public CustomWantFileReader(string delimiter, bool hasHeaderRow, Dictionary<string, string> mappedHeaders) : base(delimiter, hasHeaderRow, mappedHeaders)
        {
        }

        /// <summary>
        /// Wants collect no values for mapping.
        /// </summary>
        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
        }

        protected override bool IsCatalogField(string key)
        {
            return false;
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            // A want is kept if any of its ID, title, author or ISBN is set.
            return oneRecord[WantFields.WantID.ToString()] != null || oneRecord[WantFields.Title.ToString()] != null
                || oneRecord[WantFields.Author.ToString()] != null || oneRecord[WantFields.ISBN.ToString()] != null;
        }
    }
}
