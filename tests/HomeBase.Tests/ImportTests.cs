/*
 * Exercises each import path end to end against the shared application model. A test writes a
 * sample file into the fixture's data folder and reads it with a reader chosen by file type and
 * record type. It then builds the list-item mappings and runs the matching converter inside an
 * import statistics session. Afterwards it reloads invoice items and listing associations and
 * reads back the newest statistics record. Every sample's identifiers carry a per-instance tag, so
 * tests sharing one database find only their own records. Some tests instead drive the wizard
 * form's private members by reflection, calling its page handlers in the order the wizard uses
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HomeBase.Conversion;
using HomeBase.Conversion.BookInventoryFormat;
using HomeBase.Conversion.Import;
using HomeBase.Conversion.Import.Converters;
using HomeBase.Conversion.Import.Readers;
using HomeBase.Conversion.ImportWizard;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;
using Xunit;
using static HomeBase.Tests.FormHelpers;

namespace HomeBase.Tests
{
    /// <summary>
    /// Each import the wizard offers, as the wizard joins it: FileReaderFactory reader, the
    /// mapping helper's lists (pre-mapped, the rest mapped as on the mapping pages), then the
    /// RecordConverterFactory converter inside an import statistics session.
    /// </summary>
    [Collection("App")]
    public class ImportTests
    {
        /// <summary>
        /// The same fixture instance serves every test in the "App" collection, so all tests share
        /// one model and one data folder.
        /// </summary>
        private readonly AppFixture app;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own
        /// eight-character tag, taken from the 32 hex digits of a new GUID.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public ImportTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Every "{T}" in the text becomes the tag, so "BOOK|HB2-{T}" is written as "BOOK|HB2-"
        /// followed by the tag; a fresh GUID in the file name keeps separate writes from
        /// overwriting each other.
        /// </summary>
        private string Write(string text, string ext = ".txt")
        {
            string file = Path.Combine(app.DataFolder, "import-" + Guid.NewGuid().ToString("N") + ext);
            File.WriteAllText(file, text.Replace("{T}", tag));
            return file;
        }

        /// <summary>
        /// Copies each list the reader collected into a new mapping helper and lets it pre-map what
        /// it can; only the binding list gets a fallback afterwards, and the other lists keep
        /// whatever pre-mapping produced.
        /// </summary>
        private static ImportListItemMappingHelper Map(IFileReader reader, LookupListItem mapUnknownBindingsTo)
        {
            var m = new ImportListItemMappingHelper();
            m.BindingList = reader.Bindings; m.ConditionList = reader.BookConditions; m.JackedConditionList = reader.JacketConditions;
            m.EditionList = reader.Editions; m.PrintingList = reader.PrintingList; m.SignedList = reader.SignedList; m.FileLocationList = reader.LocationList;
            m.AttemptPreMappingOfAllLists();
            // A binding that pre-mapping could not match and that is not already an existing list
            // item would otherwise stay unmapped; it is pointed at the given item so that the
            // tests can assert which mapping the listing received.
            foreach (var b in m.BindingList.Where(b => !b.IsListItemMapped && !b.IsExistingListItem)) b.MappedBelravelAttribute = mapUnknownBindingsTo;
            return m;
        }

        /// <summary>
        /// ImportWizardForm.ImportData: converter from the factory, options and mappings set, run
        /// between StartImportSession and EndImportSession; returns the session's statistics.
        /// </summary>
        private ImportStatistics Import(IFileReader reader, RecordConverter converter, bool generateIds = false, LookupListItem mapTo = null)
        {
            // The reader must accept the loaded data before anything is converted;
            // FileWithMistakesIsRefused covers the rejecting case.
            Assert.True(reader.IsLoadedDataValid());
            // A null mapTo falls back to Hardcover, which is why so many tests expect
            // BindingType.Mapping to equal Hardcover.
            var m = Map(reader, mapTo ?? Hardcover);
            // The session is opened before conversion so that the statistics record it creates
            // counts this run; LastStatistics later picks that record.
            app.Model.ImportStatistics.StartImportSession();
            // Only listing converters have GenerateBookIds; it stays false by default, so
            // inventory IDs come from the file and the tests can look listings up by them.
            if (converter is HomeBase.Conversion.Import.Converters.Listings.ListingConverter)
                ((HomeBase.Conversion.Import.Converters.Listings.ListingConverter)converter).GenerateBookIds = generateIds;
            // Each mapped list is handed to the converter's listing helper before ConvertRecords
            // runs over the reader's data.
            converter.ListingHelper.BindingMappings = m.BindingList;
            converter.ListingHelper.BookConditionMappings = m.ConditionList;
            converter.ListingHelper.JacketConditionMappings = m.JackedConditionList;
            converter.ListingHelper.EditionMappings = m.EditionList;
            converter.ListingHelper.PrintingMappings = m.PrintingList;
            converter.ListingHelper.SignatureMappings = m.SignedList;
            converter.ListingHelper.LocationList = m.FileLocationList;
            converter.ConvertRecords(reader.FileData);
            // The session is closed before its statistics are read back.
            app.Model.ImportStatistics.EndImportSession();
            return Reloaded();
        }

        /// <summary>
        /// The reader and the converter both come from factories keyed by the same file type and
        /// record type, and the data is loaded from the file before validation.
        /// </summary>
        private ImportStatistics Import(ImportFileType type, ImportType importType, string file, LookupListItem mapTo = null)
        {
            IFileReader reader = FileReaderFactory.GetFileReaderForImportType(type, importType);
            reader.LoadDataFromFile(file);
            return Import(reader, RecordConverterFactory.GetConverterForImportType(type, importType), false, mapTo);
        }

        /// <summary>
        /// What the main window reloads when the wizard closes; the statistics of the last session.
        /// </summary>
        private ImportStatistics Reloaded()
        {
            // The same reloads the main window performs when the wizard closes, so links created
            // by the import are visible to the assertions.
            app.Model.Invoices.ReloadInvoiceItems();
            app.Model.Listings.ReloadAssociations();
            return LastStatistics();
        }

        private ImportStatistics LastStatistics()
        {
            // Takes the record with the largest Oid as the latest session; Last throws if no
            // statistics exist at all.
            return app.Model.ImportStatistics.GetAllItems().OrderBy(s => s.Oid).Last();
        }

        private LookupListItem Hardcover
        {
            // The binding list item whose code is HARDCOVER; serves as the default target for
            // unknown bindings.
            get { return app.Model.Lists.GetItemByBelravelCode(app.Model.Lists.BindingList, (int)BelravelBSACodes.HARDCOVER); }
        }

        private Listing Listing(string id)
        {
            // Accepts IDs written with the "{T}" placeholder and fails the test if no listing
            // matches.
            Listing l = app.Model.Listings.GetListingByInventoryID(id.Replace("{T}", tag));
            Assert.NotNull(l);
            return l;
        }

        [Fact]
        public void HomeBase2TaggedListingsMapUnknownBindingAndCatalogs()
        {
            // The test expects STAT "Sold" to give quantity 0, and the two comma-separated BCAT
            // names to give two catalogs counted in the statistics; the unknown BNDC label keeps
            // its text but maps to Hardcover.
            string file = Write("USER|x\nBOOS|\nBOOK|HB2-{T}\nTNAM|Tagged {T}\nANAM|Author\nBNDC|Goatskin {T}\nBOOC|Very Good\n" +
                                "BCAT|Cat {T}, Poetry {T}\nPRIC|12.50\nSTAT|Sold\nBOOE|\n");
            ImportStatistics stats = Import(ImportFileType.Homebase2, ImportType.Listings, file);
            Listing l = Listing("HB2-{T}");
            Assert.Equal("Tagged " + tag, l.PrimaryName);
            Assert.Equal(12.5, l.Price);
            Assert.Equal(0, l.Quantity);
            Assert.Equal("Goatskin " + tag, l.BindingType.Label);
            Assert.Equal(Hardcover, l.BindingType.Mapping);
            Assert.Equal(2, l.Catalogs.Count);
            Assert.Equal(1, stats.Listings);
            Assert.Equal(2, stats.Catalogs);
        }

        [Fact]
        public void HomeBase3XmlListingsThroughTheBookInventoryHelper()
        {
            // Two listings: the second has deletestatus="true", and the test expects no listing to
            // be stored for it.
            string file = Write("<?xml version=\"1.0\"?><BookListingInventory xmlns=\"http://www.soltebex.com/BookListingXml\">" +
                "<BookListing listingsid=\"1\"><vendorListingid>XML-{T}</vendorListingid><title>Xml {T}</title><author>A. Writer</author>" +
                "<price currency=\"USD\">7.25</price><quantity amount=\"3\"/><publisher><publisherName>Pub</publisherName><publishYearText>1951</publishYearText></publisher>" +
                "<bindingText>Vellum {T}</bindingText><universalIdentifier numberType=\"isbn\" number=\"0394800028\"/><vendorCatalog name=\"Xml cat {T}\"/></BookListing>" +
                "<BookListing listingsid=\"2\" deletestatus=\"true\"><vendorListingid>XMLDEL-{T}</vendorListingid><title>Deleted</title></BookListing>" +
                "</BookListingInventory>", ".xml");
            IFileReader reader = FileReaderFactory.GetFileReaderForImportType(ImportFileType.Homebase3DownloadReport, ImportType.Listings);
            reader.LoadDataFromFile(file);
            Assert.True(reader.IsLoadedDataValid());
            // This path bypasses Import: the reader only validates the file and supplies the
            // binding list, and the inventory-format helper rereads the file itself with only the
            // binding mappings set.
            var m = Map(reader, Hardcover);
            var importer = new ImportBookInventoryFormatHelper();
            importer.ListingHelper.BindingMappings = m.BindingList;
            app.Model.ImportStatistics.StartImportSession();
            importer.ImportBookInventoryFormatFile(file, false, false);
            app.Model.ImportStatistics.EndImportSession();
            ImportStatistics stats = Reloaded();

            Listing l = Listing("XML-{T}");
            Assert.Equal(7.25, l.Price);
            Assert.Equal(3, l.Quantity);
            Assert.Equal(1951, l.MfgYear);
            Assert.Equal("0394800028", l.PrimaryIdent);
            Assert.Equal(Hardcover, l.BindingType.Mapping);
            Assert.Equal(1, l.Catalogs.Count);
            Assert.Null(app.Model.Listings.GetListingByInventoryID("XMLDEL-" + tag));
            Assert.Equal(1, stats.Listings);
        }

        [Fact]
        public void UieeListings()
        {
            // A blank line separates the two records, hence a count of 2; the test expects "$9.95"
            // to parse as 9.95, "1950, reprint" to give year 1950, and "deu" to give the ISO code
            // "de".
            string file = Write("UR|UIEE-{T}\nTI|Uiee {T}\nAA|Poe\nBD|Calf {T}\nPR|$9.95\nLG|deu\nDP|1950, reprint\n\nUR|UIEE2-{T}\nTI|Second\n");
            Assert.Equal(2, Import(ImportFileType.UIEE, ImportType.Listings, file).Listings);
            Listing l = Listing("UIEE-{T}");
            Assert.Equal(9.95, l.Price);
            Assert.Equal(1950, l.MfgYear);
            Assert.Equal(Hardcover, l.BindingType.Mapping);
            Assert.Equal("de", l.Language.ItemIsoCode2);
        }

        [Fact]
        public void ZvabListings()
        {
            // Description and comments are joined, and cut to the description's limit.
            string file = Write("Product Number\tTitle\tAuthor\tBook Cover\t1st Edition\tPrice1\tPlace of Publication/publishing press/year of publication\tAvailability\tDescription\tComments\n" +
                                "ZV-{T}\tZvab {T}\tGoethe\t5000\tyes\t20,50\tBerlin/Verlag/1950\tverkauft\t" + new string('d', 3000) + "\t" + new string('c', 2000) + "\n");
            // The price "20,50" uses a decimal comma and is expected as 20.5; in the
            // slash-separated place field the middle part becomes the publisher and the last part
            // the year.
            Import(ImportFileType.ZVAB, ImportType.Listings, file);
            Listing l = Listing("ZV-{T}");
            Assert.Equal(20.5, l.Price);
            Assert.Equal((int)BelravelBSACodes.SOFT_COVER, l.BindingType.ItemBelravelCode);
            Assert.Equal((int)BelravelBSACodes.EDITION_1ST, l.Edition.ItemBelravelCode);
            Assert.Equal("Verlag", l.MfgName);
            Assert.Equal(1950, l.MfgYear);
            Assert.Equal(0, l.Quantity);
            // 3000 description characters, one joining space and 999 comment characters make 4000,
            // so 1001 of the 2000 comment characters are dropped.
            Assert.Equal(new string('d', 3000) + " " + new string('c', 999), l.Description);
        }

        [Fact]
        public void AmazonBookLoaderListings()
        {
            // The product-id is written with hyphens, and the test expects it stored as the bare
            // ten digits.
            string file = Write("sku\tproduct-id\ttitle\tauthor\tprice\tquantity\tbinding\tpub-date\n" +
                                "AMZ-{T}\t0-394-80002-8\tAmazon {T}\tSeuss\t4.00\t2\tBuckram {T}\t1957\n");
            Import(ImportFileType.AmazonBookLoader, ImportType.Listings, file);
            Listing l = Listing("AMZ-{T}");
            Assert.Equal("0394800028", l.PrimaryIdent);
            Assert.Equal(2, l.Quantity);
            Assert.Equal(Hardcover, l.BindingType.Mapping);
        }

        [Fact]
        public void BookRouterListings()
        {
            // Only an AE line names a person, and the test expects it to become the primary
            // creator; CO 4 gives quantity 4.
            string file = Write("RE|BR-{T}\nTI|Router {T}\nAE|Editor Only\nPT|Wrappers {T}\nPR|3\nCO|4\n");
            Import(ImportFileType.BookRouter, ImportType.Listings, file);
            Listing l = Listing("BR-{T}");
            Assert.Equal("Editor Only", l.PrimaryCreator);
            Assert.Equal(4, l.Quantity);
            Assert.Equal(Hardcover, l.BindingType.Mapping);
        }

        [Fact]
        public void BookTrakkerListings()
        {
            // LO becomes the inventory location label, MT gives one catalog, and the test expects
            // XB "Sold out" to give quantity 0.
            string file = Write("UR|BT-{T}\nTI|Trakker {T}\nNC|0394800028\nLO|Shelf {T}\nMT|Trakker cat {T}\nXB|Sold out\n");
            Import(ImportFileType.BookTrakker, ImportType.Listings, file);
            Listing l = Listing("BT-{T}");
            Assert.Equal("0394800028", l.PrimaryIdent);
            Assert.Equal("Shelf " + tag, l.InventoryLocation.Label);
            Assert.Equal(1, l.Catalogs.Count);
            Assert.Equal(0, l.Quantity);
        }

        [Fact]
        public void SellerEngineListings()
        {
            // The item name "Emma {T} by Jane Austen" is expected to split at " by " into a title
            // and a creator.
            string file = Write("seller-sku\titem-name\tprice\tquantity\tproduct-id\nSE-{T}\tEmma {T} by Jane Austen\t5.5\t1\t0394800028\n");
            Import(ImportFileType.SellerEngine, ImportType.Listings, file);
            Listing l = Listing("SE-{T}");
            Assert.Equal("Emma " + tag, l.PrimaryName);
            Assert.Equal("Jane Austen", l.PrimaryCreator);
            Assert.Equal(5.5, l.Price);
        }

        [Fact]
        public void CustomDelimitedListingsWithHeaderMapping()
        {
            // Header row; "Book Id" and "Name" mapped as on the field-mapping page, "Junk" skipped.
            // A quote mark opens a quoted value only at its start; an inch mark inside a value stays text.
            string file = Write("Book Id|Name|Junk|Binding|Catalogs\nCU-{T}|\"Custom | {T}\"|x|Morocco {T}|A {T},B {T}\nCV-{T}|Sampler, 8\" square|x|Morocco {T}|A {T}\n");
            // Header names map to field names; "Junk" has no entry, so its column is not imported.
            var mapped = new Dictionary<string, string> { { "Book Id", "BookID" }, { "Name", "Title" }, { "Binding", "BindingType" }, { "Catalogs", "Catalog" } };
            // The pipe is the delimiter, and true marks the first line as a header row.
            IFileReader reader = FileReaderFactory.GetCustomFileReaderForRecordType(ImportType.Listings, "|", true, mapped);
            reader.LoadDataFromFile(file);
            Import(reader, RecordConverterFactory.GetCustomConverterForRecordType(ImportType.Listings));
            Listing l = Listing("CU-{T}");
            // The quoted title keeps the pipe inside it instead of splitting on it.
            Assert.Equal("Custom | " + tag, l.PrimaryName);
            Assert.Equal(Hardcover, l.BindingType.Mapping);
            Assert.Equal(2, l.Catalogs.Count);
            Assert.Equal("Sampler, 8\" square", Listing("CV-{T}").PrimaryName);
            Assert.Equal(Hardcover, Listing("CV-{T}").BindingType.Mapping);
        }

        [Fact]
        public void CustomDelimitedWantsWithoutHeaderRow()
        {
            // Without a header row, the mapping keys are column positions written as strings,
            // starting at "0".
            string file = Write("CW-{T},Wanted {T},Found\n");
            var mapped = new Dictionary<string, string> { { "0", "WantID" }, { "1", "Title" }, { "2", "Status" } };
            IFileReader reader = FileReaderFactory.GetCustomFileReaderForRecordType(ImportType.Wants, ",", false, mapped);
            reader.LoadDataFromFile(file);
            Assert.Equal(1, Import(reader, RecordConverterFactory.GetCustomConverterForRecordType(ImportType.Wants)).Wants);
            Want w = app.Model.Wants.GetWantByWantID("CW-" + tag);
            Assert.Equal("Wanted " + tag, w.PrimaryName);
            // The Status value "Found" is expected to mark the want as found.
            Assert.True(w.IsWantFound);
        }

        /// <summary>
        /// The wizard's custom pages: the delimiter's button, no header row, and each grid row, shown
        /// by its value in the first line, mapped as the user picks.
        /// </summary>
        private void ImportWithoutHeaderRow(string file, string delimiterButton, Dictionary<string, string> fieldForFirstLineValue)
        {
            // Steps in wizard order: pick Listings, check the delimiter button, and set the source
            // file. The page-3 display handler then fills _dataTable, one row per column of the
            // first line. The matching rows get a field display name in column 1. The move-next
            // handler reads those choices, LoadDataFromCustomFormat builds _fileReader, and Import
            // runs it.
            using (var wizard = new ImportWizardForm())
            {
                Field<DevExpress.XtraEditors.RadioGroup>(wizard, "otherDataTypeToImportRadioGroup").EditValue = ImportType.Listings;
                Field<DevExpress.XtraEditors.CheckEdit>(wizard, delimiterButton).Checked = true;
                Field<ImportWizardHelper>(wizard, "_importHelper").SourceFile = file;
                Call(wizard, "CustomFormatPage3_BeforeDisplay", null, EventArgs.Empty);
                var fields = Field<List<DisplayableFieldMapping>>(wizard, "_bookFields");
                foreach (System.Data.DataRow row in Field<System.Data.DataTable>(wizard, "_dataTable").Rows)
                {
                    string field;
                    // The tag is turned back into "{T}" so dictionary keys can be written with the
                    // placeholder; Single throws unless exactly one field has that mapped name,
                    // and rows with no entry are left unmapped.
                    if (fieldForFirstLineValue.TryGetValue(((string)row[0]).Replace(tag, "{T}"), out field)) row[1] = fields.Single(f => f.MappedField == field).DisplayName;
                }
                // The handler is invoked with a null sender and a fresh CancelEventArgs, as the
                // wizard framework would pass before leaving the page.
                Call(wizard, "CustomFormatPage3_BeforeMoveNext", null, new System.ComponentModel.CancelEventArgs());
                Call(wizard, "LoadDataFromCustomFormat");
                Import(Field<IFileReader>(wizard, "_fileReader"), RecordConverterFactory.GetCustomConverterForRecordType(ImportType.Listings));
            }
        }

        [Fact]
        public void CustomDelimitedListingsWithoutHeaderRowKeepAnEmptyFirstLineFieldInItsColumn()
        {
            // The first line's third field is empty and is mapped through the key ""; "Gardner"
            // from the second line arriving as creator shows the empty field kept its column.
            ImportWithoutHeaderRow(Write("PP-{T}|Beowulf||5.00|Softcover\nPQ-{T}|Grendel|Gardner|7.50|Hardcover\n"), "pipeDelimButton",
                new Dictionary<string, string> { { "PP-{T}", "BookID" }, { "Beowulf", "Title" }, { "", "Author" }, { "5.00", "Price" }, { "Softcover", "BindingType" } });
            Assert.Equal(5.0, Listing("PP-{T}").Price);
            Assert.Equal("Gardner", Listing("PQ-{T}").PrimaryCreator);
        }

        [Fact]
        public void CustomDelimitedListingsWithoutHeaderRowKeepAQuotedFirstLineFieldWhole()
        {
            // The quoted title contains the delimiter; if it were split, every later column would
            // shift, and "Austen, Jane" and 4.00 would not land as creator and price.
            ImportWithoutHeaderRow(Write("Q-{T},\"Pride and Prejudice, a novel\",,3.00\nQ2-{T},Emma,\"Austen, Jane\",4.00\n"), "commaDelimButton",
                new Dictionary<string, string> { { "Q-{T}", "BookID" }, { "Pride and Prejudice, a novel", "Title" }, { "", "Author" }, { "3.00", "Price" } });
            Assert.Equal("Pride and Prejudice, a novel", Listing("Q-{T}").PrimaryName);
            Assert.Equal("Austen, Jane", Listing("Q2-{T}").PrimaryCreator);
            Assert.Equal(4.0, Listing("Q2-{T}").Price);
        }

        [Fact]
        public void HomeBase23DataFileEndsInTheReadersErrorWithoutAnOleDbConnection()
        {
            using (var wizard = new ImportWizardForm())
            {
                Field<ImportWizardHelper>(wizard, "_importHelper").SourceFile = Write("not an Access file", ".hbd");
                // Reflection wraps whatever the handler throws in TargetInvocationException, so
                // the actual error is checked through InnerException.
                var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Call(wizard, "OnReadHB2FileWorkerDoWork", null, null));
                // Mono's OleDbConnection throws NotImplementedException from its constructor and
                // again from its finalizer, which ends the program (the test host ignores that one).
                Assert.IsType<NotSupportedException>(error.InnerException);
            }
        }

        [Fact]
        public void FileTheReaderCannotOpenShowsTheReadersErrorAndGoesBackToTheFormatChoice()
        {
            using (var wizard = new ImportWizardForm())
            {
                // The path points inside the data folder but is never created, so the reader
                // cannot open it.
                string missing = Path.Combine(app.DataFolder, "missing-" + tag + ".txt");
                Field<ImportWizardHelper>(wizard, "_importHelper").SourceFile = missing;
                string shown = null;
                // Polls every 50 ms for a visible form whose type is named MessageBoxForm, records
                // its private text and closes it with OK; disposing the timer also stops further
                // ticks.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    timer.Dispose();
                    shown = Field<string>(box, "msgbox_text");
                    box.DialogResult = System.Windows.Forms.DialogResult.OK;
                };
                timer.Start();
                // The worker posts its completion back through this context, and the DoEvents loop
                // below pumps it on the test thread.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                Field<System.ComponentModel.BackgroundWorker>(wizard, "_readFileWorker").RunWorkerAsync(ImportFileType.UIEE);
                // Pumps messages for at most 20 seconds; if no box appears, shown stays null and
                // the assertion below fails.
                for (DateTime end = DateTime.Now.AddSeconds(20); shown == null && DateTime.Now < end; ) System.Windows.Forms.Application.DoEvents();
                Assert.Contains(missing, shown);
                // The test expects formatPage2 to lead to formattoImportPage after the failure.
                Assert.Same(Field<object>(wizard, "formattoImportPage"), Field<Divelements.WizardFramework.WizardPage>(wizard, "formatPage2").NextPage);
            }
        }

        /// <summary>
        /// Invokes a non-public instance method by name; a missing method makes GetMethod return
        /// null and the call throw, and exceptions from the method arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(owner, args);
        }

        [Fact]
        public void HomeBase2TaggedWants()
        {
            // The test expects BIND "H" to resolve to Hardcover and PRCZ 30 to become the maximum
            // price.
            string file = Write("WANS|\nWANT|HW-{T}\nTNAM|Want {T}\nBIND|H\nPRCZ|30\nWANE|\n");
            Assert.Equal(1, Import(ImportFileType.Homebase2, ImportType.Wants, file).Wants);
            Want w = app.Model.Wants.GetWantByWantID("HW-" + tag);
            Assert.Equal(30, w.PriceMax);
            Assert.Equal(Hardcover, w.BindingType);
        }

        [Fact]
        public void SameIdAgainReplacesTheListingAndLogsIt()
        {
            string file = Write("UR|REP-{T}\nTI|First\n");
            Import(ImportFileType.UIEE, ImportType.Listings, file);
            // The file is rewritten directly, not through Write, so the tag is inserted by hand
            // and the ID matches the first import.
            File.WriteAllText(file, "UR|REP-" + tag + "\nTI|Second\n");
            ImportStatistics stats = Import(ImportFileType.UIEE, ImportType.Listings, file);
            Assert.Equal("Second", Listing("REP-{T}").PrimaryName);
            // The second import must both replace the title and leave a log message naming the
            // repeated ID.
            Assert.Contains(stats.LogMessages.Cast<ImportLogMessage>(), msg => msg.VendorId == "REP-" + tag);
        }

        [Fact]
        public void HomeBase23MigrationImportsClientsListingsWantsAndInvoices()
        {
            // The temp files HBDataFileReader writes from the Access tables (it needs Jet, absent on Mono).
            Directory.CreateDirectory(Constants.DIR_TEMPDATA);
            // Tab-separated tables with header rows, linked by ID: book 7 sits in catalog 3
            // through the CATS file and in invoice I-tag through its InvoiceId, while the want and
            // the invoice both point at client C-tag.
            File.WriteAllText(Constants.TEMP_HOMEBASE_CLIENTSFILE, "ClientId\tClientName\tCity\nC-" + tag + "\tMigrated Client\tParis\n");
            File.WriteAllText(Constants.TEMP_HOMEBASE_BOOKSFILE, "BookId\tBookNumber\tTitle\tAskingPrice\tInvoiceId\n7\tM-" + tag + "\tMigrated\t15\tI-" + tag + "\n");
            File.WriteAllText(Constants.TEMP_HOMEBASE_CATALOGSFILE, "CatalogId\tCatalogName\n3\tOld cat " + tag + "\n");
            File.WriteAllText(Constants.TEMP_HOMEBASE_CATSFILE, "BookId\tCatalogId\n7\t3\n");
            File.WriteAllText(Constants.TEMP_HOMEBASE_WANTSFILE, "WantId\tTitle\tClientId\nW-" + tag + "\tMigrated want\tC-" + tag + "\n");
            File.WriteAllText(Constants.TEMP_HOMEBASE_INVOICESFILE, "InvoiceId\tClientId\tShipping\nI-" + tag + "\tC-" + tag + "\t2.5\n");

            app.Model.ImportStatistics.StartImportSession();
            // The helper gets a null first argument and an empty mapping helper, so no list
            // mappings are supplied for this path.
            new ImportFromHomeBase2DataFileHelper(null, new ImportListItemMappingHelper()).ImportFromHomeBase2(false, false);
            app.Model.ImportStatistics.EndImportSession();
            new ImportWizardHelper().CleanupTemporaryFiles();
            ImportStatistics stats = Reloaded();

            Client c = app.Model.Clients.GetClientByClientID("C-" + tag);
            Assert.Equal("Paris", c.City);
            Assert.Equal(1, Listing("M-{T}").Catalogs.Count);
            Assert.Equal(c, app.Model.Wants.GetWantByWantID("W-" + tag).Client);
            Invoice inv = app.Model.Invoices.GetInvoiceByInvoiceID("I-" + tag);
            Assert.Equal(c, inv.Client);
            // The invoice's single listing link takes its price from the book's AskingPrice of 15.
            Assert.Equal(15, inv.ListingLinks.Single().ListingPrice);
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { stats.Clients, stats.Listings, stats.Wants, stats.Invoices });
        }

        [Fact]
        public void MappingPageShowsTheChosenItemByItsLabel()
        {
            // The mapping page's drop-down cell shows the chosen list item's label (Mono's combo
            // cell alone showed the item's type name).
            var mapping = new LookupListItemMapping { CustomText = "Page " + tag, MappedBelravelAttribute = Hardcover };
            // The control is hosted in a shown form so the grid creates its rows and computes
            // formatted cell values.
            using (var form = new System.Windows.Forms.Form())
            {
                var control = new HomeBase.UI.LookupLists.LookupListMappingControl();
                form.Controls.Add(control);
                control.InitializeForListType(app.Model.Lists.BindingList, new List<LookupListItemMapping> { mapping });
                form.Show();
                var grid = Find(control);
                // Column 1 of the first row is the cell holding the chosen item; its formatted
                // value must equal that item's label.
                Assert.Equal(Hardcover.Label, grid.Rows[0].Cells[1].FormattedValue);
            }
        }

        private static System.Windows.Forms.DataGridView Find(System.Windows.Forms.Control parent)
        {
            // Depth-first search: returns the control itself if it is a DataGridView, otherwise
            // the first grid found among its children in order, or null if there is none.
            return parent as System.Windows.Forms.DataGridView ?? parent.Controls.Cast<System.Windows.Forms.Control>().Select(Find).FirstOrDefault(g => g != null);
        }

        [Fact]
        public void FileWithMistakesIsRefused()
        {
            // UIEE records with none of the identifying tags, a delimited file read as UIEE, and
            // a file that is not HomeBase 3 XML: no record is kept, so the wizard reports the format.
            foreach (var pair in new[] { Tuple.Create(ImportFileType.UIEE, "PR|5\nNT|no title\n"),
                                         Tuple.Create(ImportFileType.UIEE, "sku\ttitle\nA\tB\n"),
                                         Tuple.Create(ImportFileType.Homebase2, "BOOS|\nPRIC|5\nBOOE|\n") })
            {
                // Each sample must load without throwing yet be reported as invalid by the reader
                // for its file type.
                IFileReader reader = FileReaderFactory.GetFileReaderForImportType(pair.Item1, ImportType.Listings);
                reader.LoadDataFromFile(Write(pair.Item2));
                Assert.False(reader.IsLoadedDataValid());
            }
        }
    }
}
