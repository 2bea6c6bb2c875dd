/*
 * Turns each BookListing of an inventory XML file into an ImportRecord keyed by BookFields names,
 * so that its attribute values can be collected for mapping. ReadFile builds the records and hands
 * each to AddRecord. StoreBSAValues passes six of their fields to AddBSAValue: book condition,
 * jacket condition, binding, edition, printing and signature type. IsRecordValid accepts a record
 * that has an ID or a title.
 */
using HomeBase.Conversion.BookInventoryFormat;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Listings
{
    /// <summary>
    /// Reads a HomeBase 3 BookListingInventory XML file to collect its attribute values for
    /// mapping; the import itself runs from the file through ImportBookInventoryFormatHelper.
    /// </summary>
    public class BookInventoryFileReader : AbstractFileReader
    {
        protected override void ReadFile(string file)
        {
            BookListingInventory inventory = ImportBookInventoryFormatHelper.ReadInventory(file);
            // A file that yields no inventory or no listings adds no records and returns quietly.
            if (inventory == null || inventory.BookListing == null) return;
            foreach (BookListing b in inventory.BookListing)
            {
                ImportRecord oneRecord = new ImportRecord();
                oneRecord[BookFields.BookID.ToString()] = b.vendorListingid;
                oneRecord[BookFields.Title.ToString()] = b.title;
                oneRecord[BookFields.BookCondition.ToString()] = b.bookCondition;
                oneRecord[BookFields.JacketCondition.ToString()] = b.jacketCondition;
                oneRecord[BookFields.BindingType.ToString()] = b.bindingText;
                oneRecord[BookFields.Printing.ToString()] = b.printingText;
                oneRecord[BookFields.SignatureType.ToString()] = b.inscriptionType;
                // Edition is a nested element, so a listing without one leaves the Edition key
                // unset instead of reading through null.
                if (b.edition != null) oneRecord[BookFields.Edition.ToString()] = b.edition.editionText;
                AddRecord(oneRecord);
            }
        }

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(BookConditions, oneRecord[BookFields.BookCondition.ToString()]);
            AddBSAValue(JacketConditions, oneRecord[BookFields.JacketCondition.ToString()]);
            AddBSAValue(Bindings, oneRecord[BookFields.BindingType.ToString()]);
            AddBSAValue(Editions, oneRecord[BookFields.Edition.ToString()]);
            AddBSAValue(PrintingList, oneRecord[BookFields.Printing.ToString()]);
            AddBSAValue(SignedList, oneRecord[BookFields.SignatureType.ToString()]);
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            // Either the vendor listing id or the title is enough to keep a record.
            return oneRecord[BookFields.BookID.ToString()] != null || oneRecord[BookFields.Title.ToString()] != null;
        }

        protected override bool IsCatalogField(string key)
        {
            return false;
        }
    }
}
