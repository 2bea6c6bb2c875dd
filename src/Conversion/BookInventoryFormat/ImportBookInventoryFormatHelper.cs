/*
 * Imports a BookListingInventory XML file by turning its listings into ImportRecords and passing
 * them to a CustomFormatListingsConverter, which stores them. The file is deserialized, listings
 * flagged deletestatus are dropped, and each remaining one is mapped to a record keyed by
 * BookFields names. The purge and ID-generation options are copied onto the converter on every
 * call, just before ConvertRecords. The status event and ListingHelper only forward to that
 * converter, so subscribers and helper state belong to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Common.Logging;
using HomeBase.Conversion.Import;
using HomeBase.Conversion.Import.Converters.Listings;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.Conversion.BookInventoryFormat
{
    /// <summary>
    /// Imports a HomeBase 3 BookListingInventory XML file: each BookListing becomes a record in
    /// the custom-format field names and goes through the custom listing converter, so purge, ID
    /// handling, lookup mapping and catalogs work as for every other listing import.
    /// </summary>
    public class ImportBookInventoryFormatHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImportBookInventoryFormatHelper));

        /// <summary>
        /// Each helper instance owns one converter, and the options, subscribers and ListingHelper
        /// all live on it.
        /// </summary>
        private readonly CustomFormatListingsConverter _converter = new CustomFormatListingsConverter();

        /// <summary>
        /// Handlers are attached to the converter's own event, so progress comes straight from its
        /// ConvertRecords.
        /// </summary>
        public event StatusChangedHandler ImportStatusChanged
        {
            add { _converter.ImportStatusChanged += value; }
            remove { _converter.ImportStatusChanged -= value; }
        }

        public ListingImportHelper ListingHelper
        {
            get { return _converter.ListingHelper; }
        }

        public void ImportBookInventoryFormatFile(string file, bool purge, bool generateBookIds)
        {
            BookListingInventory inventory = ReadInventory(file);
            List<ImportRecord> records = new List<ImportRecord>();
            // A file with no inventory or no listings gives an empty record list, and that list is
            // still passed to the converter.
            if (inventory != null && inventory.BookListing != null)
            {
                foreach (BookListing bookListing in inventory.BookListing)
                {
                    // Listings flagged for deletion are skipped. They are not used to remove
                    // stored listings.
                    if (!bookListing.deletestatus) records.Add(ToImportRecord(bookListing));
                }
            }
            log.InfoFormat("Importing {0} listing(s) from {1}", records.Count, file);
            _converter.PurgeRecords = purge;
            _converter.GenerateBookIds = generateBookIds;
            _converter.ConvertRecords(records);
        }

        /// <summary>
        /// Errors from opening the file or from deserializing it reach the caller. The using block
        /// disposes the reader on both paths.
        /// </summary>
        public static BookListingInventory ReadInventory(string file)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                return (BookListingInventory)new XmlSerializer(typeof(BookListingInventory)).Deserialize(reader);
            }
        }

        private static ImportRecord ToImportRecord(BookListing b)
        {
            ImportRecord r = new ImportRecord();
            r[BookFields.BookID.ToString()] = b.vendorListingid;
            r[BookFields.Title.ToString()] = b.title;
            // When the author is blank, the editor is used in its place.
            r[BookFields.Author.ToString()] = StringEval.HasValue(b.author) ? b.author : b.editor;
            r[BookFields.Illustrator.ToString()] = b.illustrator;
            r[BookFields.Description.ToString()] = b.description;
            r[BookFields.Keywords.ToString()] = b.subject;
            r[BookFields.BookCondition.ToString()] = b.bookCondition;
            r[BookFields.JacketCondition.ToString()] = b.jacketCondition;
            r[BookFields.ListingType.ToString()] = b.bookType;
            r[BookFields.Size.ToString()] = b.size;
            r[BookFields.SignatureType.ToString()] = b.inscriptionType;
            r[BookFields.BindingType.ToString()] = b.bindingText;
            r[BookFields.Volume.ToString()] = b.volumeText;
            r[BookFields.Printing.ToString()] = b.printingText;
            r[BookFields.Weight.ToString()] = b.weightText;
            r[BookFields.Synopsis.ToString()] = b.synopsis;
            if (b.edition != null) r[BookFields.Edition.ToString()] = b.edition.editionText;
            // The invariant culture keeps a dot as the decimal separator, so 12.5 becomes "12.5"
            // on any machine.
            if (b.price != null) r[BookFields.Price.ToString()] = b.price.Value.ToString(CultureInfo.InvariantCulture);
            if (b.quantity != null) r[BookFields.Quantity.ToString()] = b.quantity.amount;
            if (b.publisher != null)
            {
                r[BookFields.PublisherName.ToString()] = b.publisher.publisherName;
                r[BookFields.PublisherPlace.ToString()] = b.publisher.publisherPlaceText;
                // The year text is preferred. The numeric year is used only when its Specified
                // flag is set, and otherwise the field is null.
                r[BookFields.PublisherYear.ToString()] = StringEval.HasValue(b.publisher.publishYearText) ? b.publisher.publishYearText
                    : (b.publisher.publishYearSpecified ? b.publisher.publishYear.ToString() : null);
            }
            if (b.language != null && StringEval.HasValue(b.language.languageisocode))
            {
                // The two-letter code is looked up in the language list, and the record receives
                // that item's label. An unknown code leaves the Language field unset.
                LookupListItem language = HomeBaseApp.Model.Lists.GetItemByIsoCode(LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE, b.language.languageisocode);
                if (language != null) r[BookFields.Language.ToString()] = language.Label;
            }
            if (b.universalIdentifier != null)
            {
                // Only isbn identifiers are used. If there are several, the last one overwrites
                // the earlier ones.
                foreach (universalIdentifier id in b.universalIdentifier)
                {
                    if (id.numberType == universalIdentifierNumberType.isbn) r[BookFields.ISBN.ToString()] = id.number;
                }
            }
            if (b.vendorCatalog != null)
            {
                foreach (vendorCatalog catalog in b.vendorCatalog)
                {
                    // Catalog names go into the record's Catalogs collection, not into a field,
                    // and blank names are skipped.
                    if (StringEval.HasValue(catalog.name)) r.Catalogs.Add(catalog.name);
                }
            }
            return r;
        }
    }
}
