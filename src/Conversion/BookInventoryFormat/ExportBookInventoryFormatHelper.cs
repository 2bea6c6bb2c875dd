/*
 * Builds a BookListingInventory from a collection of listings. ExportListings converts each
 * listing with ToBookListing and keeps the input order. After each listing it raises
 * ExportStatusChanged with the whole percentage done, but only when that number has risen.
 * ToBookListing copies the text fields as they are. It always creates the price, quantity and
 * publisher elements, and it adds edition, language, ISBN and catalog elements only when the
 * listing has values for them. The event is the only state these methods share.
 */
using System;
using System.Collections.Generic;
using HomeBase.Conversion.Export.Writers;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.Conversion.BookInventoryFormat
{
    /// <summary>
    /// Builds the HomeBase 3 BookListingInventory document from listings, reporting progress.
    /// </summary>
    public class ExportBookInventoryFormatHelper
    {
        public event ExportStatusChanged ExportStatusChanged;

        public BookListingInventory ExportListings(ICollection<Listing> listings)
        {
            List<BookListing> bookListings = new List<BookListing>();
            int done = 0, lastProgress = -1;
            foreach (Listing listing in listings)
            {
                bookListings.Add(ToBookListing(listing));
                // The multiplication comes before the integer division, so the result is a whole
                // percentage. For example, 3 listings give 33, 66 and 100, and with 300 listings
                // the first two both give 0.
                int progress = listings.Count == 0 ? 100 : ++done * 100 / listings.Count;
                // lastProgress starts at -1, so the first percentage, even 0, is always reported.
                // After that, repeated values send no event.
                if (progress > lastProgress && ExportStatusChanged != null) ExportStatusChanged(this, progress);
                lastProgress = progress;
            }
            BookListingInventory inventory = new BookListingInventory();
            inventory.BookListing = bookListings.ToArray();
            return inventory;
        }

        private static BookListing ToBookListing(Listing l)
        {
            BookListing b = new BookListing();
            b.vendorListingid = l.InventoryId;
            b.title = l.PrimaryName;
            b.author = l.PrimaryCreator;
            b.illustrator = l.Illustrator;
            b.description = l.Description;
            b.subject = l.Keywords;
            b.bookCondition = l.ItemConditionText;
            b.jacketCondition = l.CoverConditionText;
            b.bookType = l.ListingTypeText;
            b.size = l.SizeText;
            b.inscriptionType = l.SignatureTypeText;
            b.bindingText = l.BindingTypeText;
            b.volumeText = l.Volume;
            b.printingText = l.PrintingText;
            b.synopsis = l.Synopsis;
            // Weight is written only when it is positive. It is formatted with the current
            // culture, and Trim removes the trailing space when the units text is empty. For
            // example, 2.5 with "lb" gives "2.5 lb".
            if (l.Weight > 0) b.weightText = String.Format("{0} {1}", l.Weight, l.WeightUnitsText).Trim();
            b.price = new price();
            b.price.Value = (decimal)l.Price;
            b.quantity = new quantity();
            // A negative quantity is clamped to 0, so -2 is written as "0". The limit is always
            // set to restrict.
            b.quantity.amount = Math.Max(0, l.Quantity).ToString();
            b.quantity.limit = quantityLimit.restrict;
            if (StringEval.HasValue(l.EditionText))
            {
                b.edition = new edition();
                b.edition.editionText = l.EditionText;
            }
            b.publisher = new publisher();
            b.publisher.publisherName = l.MfgName;
            b.publisher.publisherPlaceText = l.MfgPlace;
            // The year is written only when it is positive and fits in a short. For example, 1999
            // is kept, while 0 and 40000 are left out. The XmlSerializer writes an optional value
            // member only when its Specified flag is true.
            if (l.MfgYear.HasValue && l.MfgYear.Value > 0 && l.MfgYear.Value <= short.MaxValue)
            {
                b.publisher.publishYear = (short)l.MfgYear.Value;
                b.publisher.publishYearSpecified = true;
            }
            if (l.Language != null && StringEval.HasValue(l.Language.ItemIsoCode2))
            {
                b.language = new language();
                b.language.languageisocode = l.Language.ItemIsoCode2;
            }
            // The primary identifier is always written as a single identifier of type isbn,
            // whatever its content.
            if (StringEval.HasValue(l.PrimaryIdent))
            {
                universalIdentifier isbn = new universalIdentifier();
                isbn.numberType = universalIdentifierNumberType.isbn;
                isbn.number = l.PrimaryIdent;
                b.universalIdentifier = new universalIdentifier[] { isbn };
            }
            List<vendorCatalog> catalogs = new List<vendorCatalog>();
            // CatalogNames is a comma-separated list. Empty names are skipped, and the
            // vendorCatalog element is left unset when no name remains.
            foreach (string name in StringUtil.SplitString(l.CatalogNames, ","))
            {
                if (StringEval.IsEmpty(name)) continue;
                vendorCatalog catalog = new vendorCatalog();
                catalog.name = name;
                catalogs.Add(catalog);
            }
            if (catalogs.Count > 0) b.vendorCatalog = catalogs.ToArray();
            // A listing that was never updated falls back to its added date. The flag is always
            // set, so the date is always serialized.
            b.updatedate = l.TrackUpdated ?? l.TrackAdded;
            b.updatedateSpecified = true;
            return b;
        }
    }
}
