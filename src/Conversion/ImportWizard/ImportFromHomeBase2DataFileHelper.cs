/*
 * Migrates the temp files of a HomeBase 2 data file by feeding each one to a converter in a fixed
 * order: clients, listings with their catalog links, wants, then invoices. For clients, wants and
 * invoices, the columns are renamed from temp-file names to converter field names; listings go
 * through HBDataFileReader.ToListingRecords instead. The listings converter and the invoice
 * converter are given the same InvoiceRelations dictionary, so the listings run has to come before
 * the invoice run. Each run is skipped once cancellation is pending, and converter status events
 * are forwarded to ImportStatusChanged.
 */
using System.Collections.Generic;
using Common.Logging;
using HomeBase.Conversion.Import;
using HomeBase.Conversion.Import.Converters;
using HomeBase.Conversion.Import.Converters.Clients;
using HomeBase.Conversion.Import.Converters.Invoices;
using HomeBase.Conversion.Import.Converters.Listings;
using HomeBase.Conversion.Import.Converters.Wants;
using HomeBase.Conversion.Import.Readers;
using HomeBase.Utilities;

namespace HomeBase.Conversion.ImportWizard
{
    /// <summary>
    /// Migrates the temp files HBDataFileReader wrote from a HomeBase 2.3 data file: clients
    /// first, then listings with their catalogs, then wants and invoices, which refer to both.
    /// </summary>
    public class ImportFromHomeBase2DataFileHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImportFromHomeBase2DataFileHelper));

        /// <summary>
        /// Each row pairs a temp-file column (first) with the converter field it is copied to
        /// (second); ContactName feeds Company and Jurisdiction feeds Province.
        /// </summary>
        private static readonly string[,] CLIENT_COLUMNS = {
            { "ClientId", "ClientID" }, { "ClientName", "ClientName" }, { "ContactName", "Company" }, { "Phone1", "Phone" },
            { "Phone2", "AltPhone" }, { "EMail1", "Email" }, { "ClientType", "ClientType" }, { "Address1", "Address" },
            { "Address2", "Address2" }, { "City", "City" }, { "Jurisdiction", "Province" }, { "Country", "Country" },
            { "PostalCode", "PostalCode" }, { "Notes", "Notes" } };
        /// <summary>
        /// PublishedYear becomes YearMin, and Rename then copies it to YearMax as well.
        /// </summary>
        private static readonly string[,] WANT_COLUMNS = {
            { "WantId", "WantID" }, { "Author", "Author" }, { "Title", "Title" }, { "Publisher", "Publisher" }, { "ClientId", "ClientID" },
            { "Status", "Status" }, { "PublishedYear", "YearMin" }, { "FirstEdition", "FirstEdition" }, { "Signed", "Signed" },
            { "DustJacket", "DustJacket" }, { "Comment", "Comment" }, { "MaxPrice", "MaxPrice" }, { "MinPrice", "MinPrice" },
            { "Keywords", "Keywords" }, { "Binding", "Binding" } };
        /// <summary>
        /// IncludeTaxes becomes PriceIncludesTax; the temp file spells the tax amount columns with
        /// a lower-case amt.
        /// </summary>
        private static readonly string[,] INVOICE_COLUMNS = {
            { "InvoiceId", "InvoiceID" }, { "ClientId", "ClientID" }, { "InvoiceDate", "InvoiceDate" }, { "PaymentType", "PaymentType" },
            { "ShipTo", "ShipTo" }, { "SalesPerson", "SalesPerson" }, { "Discount", "Discount" }, { "Shipping", "Shipping" },
            { "Tax1amt", "Tax1Amt" }, { "Tax2amt", "Tax2Amt" }, { "Tax3amt", "Tax3Amt" }, { "Tax1Exempt", "Tax1Exempt" },
            { "Tax2Exempt", "Tax2Exempt" }, { "Tax3Exempt", "Tax3Exempt" }, { "IncludeTaxes", "PriceIncludesTax" }, { "Notes", "Notes" } };

        private readonly BackgroundWorkerHB _backgroundWorker;
        private readonly ImportListItemMappingHelper _mappingHelper;
        /// <summary>
        /// Kept as a field so that ImportFromHomeBase2 and ReadCatalogRelations configure the same
        /// instance that ListingHelper exposes.
        /// </summary>
        private readonly HBDataListingsConverter _listingsConverter = new HBDataListingsConverter();

        public event StatusChangedHandler ImportStatusChanged;

        public ImportFromHomeBase2DataFileHelper(BackgroundWorkerHB backgroundWorker, ImportListItemMappingHelper mappingHelper)
        {
            _backgroundWorker = backgroundWorker;
            _mappingHelper = mappingHelper;
        }

        public ListingImportHelper ListingHelper
        {
            get { return _listingsConverter.ListingHelper; }
        }

        /// <summary>
        /// Sets the wizard's value mappings on the listing helper before any run, then runs the
        /// four conversions in order. purge goes to each converter's PurgeRecords, and
        /// generateBookIds goes only to the listings converter.
        /// </summary>
        public void ImportFromHomeBase2(bool purge, bool generateBookIds)
        {
            ListingHelper.BindingMappings = _mappingHelper.BindingList;
            ListingHelper.BookConditionMappings = _mappingHelper.ConditionList;
            ListingHelper.JacketConditionMappings = _mappingHelper.JackedConditionList;
            ListingHelper.EditionMappings = _mappingHelper.EditionList;
            ListingHelper.PrintingMappings = _mappingHelper.PrintingList;
            ListingHelper.SignatureMappings = _mappingHelper.SignedList;
            ListingHelper.LocationList = _mappingHelper.FileLocationList;

            Run(new ClientConverter(), purge, Rename(HBDataFileReader.ReadTempFile(Constants.TEMP_HOMEBASE_CLIENTSFILE), CLIENT_COLUMNS, null));

            // One dictionary object is handed to both the listings and the invoice converter, so
            // whatever the listings converter stores in it is visible to the invoice run.
            Dictionary<string, string> invoiceRelations = new Dictionary<string, string>();
            _listingsConverter.InvoiceRelations = invoiceRelations;
            _listingsConverter.GenerateBookIds = generateBookIds;
            // Catalog relations have to be on the converter before its run starts.
            ReadCatalogRelations();
            Run(_listingsConverter, purge, HBDataFileReader.ToListingRecords(HBDataFileReader.ReadTempFile(Constants.TEMP_HOMEBASE_BOOKSFILE)));

            Run(new WantConverter(), purge, Rename(HBDataFileReader.ReadTempFile(Constants.TEMP_HOMEBASE_WANTSFILE), WANT_COLUMNS, "YearMax"));

            InvoiceConverter invoiceConverter = new InvoiceConverter();
            invoiceConverter.InvoiceRelations = invoiceRelations;
            Run(invoiceConverter, purge, Rename(HBDataFileReader.ReadTempFile(Constants.TEMP_HOMEBASE_INVOICESFILE), INVOICE_COLUMNS, null));
        }

        private void Run(RecordConverter converter, bool purge, List<ImportRecord> records)
        {
            // A cancelled import skips this run and every later one, since each call checks again;
            // a null worker never cancels.
            if (_backgroundWorker != null && _backgroundWorker.CancellationPending) return;
            log.InfoFormat("Migrating {0} record(s) with {1}", records.Count, converter.GetType().Name);
            converter.PurgeRecords = purge;
            converter.SetBackgroundWorker(_backgroundWorker);
            // Subscribing only for the duration of ConvertRecords means status events come from
            // one converter at a time.
            converter.ImportStatusChanged += OnConverterStatusChanged;
            converter.ConvertRecords(records);
            converter.ImportStatusChanged -= OnConverterStatusChanged;
        }

        private void OnConverterStatusChanged(object sender, int status)
        {
            // Events are dropped when nobody listens.
            if (ImportStatusChanged != null) ImportStatusChanged(sender, status);
        }

        /// <summary>
        /// BOOKCAT rows link a BookId to a CatalogId; CATALOG rows name each CatalogId. A comma in
        /// a catalog name is kept as "|", since the relation values are comma separated.
        /// </summary>
        private void ReadCatalogRelations()
        {
            Dictionary<string, string> catalogNames = new Dictionary<string, string>();
            foreach (ImportRecord row in HBDataFileReader.ReadTempFile(Constants.TEMP_HOMEBASE_CATALOGSFILE))
            {
                // CatalogName is used when present, otherwise the Name column. Rows missing an id
                // or a name are skipped, and a later row with the same id replaces the earlier
                // name.
                string id = row["CatalogId"], name = row["CatalogName"] ?? row["Name"];
                if (StringEval.HasValue(id) && StringEval.HasValue(name)) catalogNames[id] = name.Replace(",", "|");
            }
            Dictionary<string, string> bookCatalogs = new Dictionary<string, string>();
            foreach (ImportRecord row in HBDataFileReader.ReadTempFile(Constants.TEMP_HOMEBASE_CATSFILE))
            {
                string bookId = row["BookId"], catalogId = row["CatalogId"];
                if (StringEval.IsEmpty(bookId) || StringEval.IsEmpty(catalogId)) continue;
                string existing;
                // Repeated rows for one book are appended: BookId 7 with catalog 3 and then
                // catalog 5 gives "3,5".
                bookCatalogs[bookId] = bookCatalogs.TryGetValue(bookId, out existing) ? existing + "," + catalogId : catalogId;
            }
            _listingsConverter.CatIDCatNameRelation = catalogNames;
            _listingsConverter.BookIDCatalogRelation = bookCatalogs;
        }

        /// <summary>
        /// Renames temp file columns to the converter's field names; copyFirstYearTo repeats the
        /// single published year as the top of the want's year range.
        /// </summary>
        private static List<ImportRecord> Rename(List<ImportRecord> rows, string[,] columns, string copyFirstYearTo)
        {
            List<ImportRecord> records = new List<ImportRecord>();
            foreach (ImportRecord row in rows)
            {
                ImportRecord oneRecord = new ImportRecord();
                // Only the listed columns are copied, so any other temp-file column is dropped; a
                // missing column gives whatever the row returns for an absent key.
                for (int i = 0; i < columns.GetLength(0); i++) oneRecord[columns[i, 1]] = row[columns[i, 0]];
                // The copy reads the already renamed YearMin, so it only fits want columns; with
                // YearMin 1950 the record also gets YearMax 1950.
                if (copyFirstYearTo != null) oneRecord[copyFirstYearTo] = oneRecord[WantFields.YearMin.ToString()];
                records.Add(oneRecord);
            }
            return records;
        }
    }
}
