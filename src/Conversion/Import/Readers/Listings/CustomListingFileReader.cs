/*
 * Reads delimited listing files whose columns the base reader has already renamed to BookFields
 * names, with unmapped columns named "IGNORED". For each record it feeds seven attribute columns
 * into their matching value lists, checks whether the record holds enough data to keep, and picks
 * out the Catalog column.
 */
using System.Collections.Generic;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Listings
{
    public class CustomListingFileReader : CustomHeaderMappedFileReader
    {
        public CustomListingFileReader(string delimiter, bool hasHeaderRow, Dictionary<string, string> mappedHeaders) : base(delimiter, hasHeaderRow, mappedHeaders)
        {
        }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord[BookFields.BookCondition.ToString()]);
            AddBSAValue(JacketConditions, oneRecord[BookFields.JacketCondition.ToString()]);
            AddBSAValue(Bindings, oneRecord[BookFields.BindingType.ToString()]);
            AddBSAValue(Editions, oneRecord[BookFields.Edition.ToString()]);
            AddBSAValue(PrintingList, oneRecord[BookFields.Printing.ToString()]);
            AddBSAValue(LocationList, oneRecord[BookFields.InventoryLocation.ToString()]);
            AddBSAValue(SignedList, oneRecord[BookFields.SignatureType.ToString()]);
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            // A record is kept if any of BookID, ISBN, Title or Author is non-null, or if
            // PublisherName alone is non-null; with all five null it is rejected.
            return !(oneRecord[BookFields.BookID.ToString()] == null && oneRecord[BookFields.ISBN.ToString()] == null && oneRecord[BookFields.Title.ToString()] == null
                                && oneRecord[BookFields.Author.ToString()] == null) || oneRecord[BookFields.PublisherName.ToString()] != null;
        }

        protected override bool IsCatalogField(string key)
        {
            return StringEval.IsEqual(key, BookFields.Catalog.ToString());
        }
    }
}
