/*
 * Builds listings, wants, clients and invoices in the shared model, exports them through
 * ExportSetup in each file format, and checks the written text. Each test instance draws an
 * eight-character tag that is appended to inventory ids and catalog names, so its records can be
 * told apart from those other tests left in the same data folder. Export opens an export
 * statistics session before each run, which the HomeBase2 test reads back. NewListing commits its
 * own transaction and reloads associations before anything is exported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using HomeBase.Conversion.BookInventoryFormat;
using HomeBase.Conversion.ExportWizard;
using HomeBase.Conversion.Import;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;
using Xunit;

namespace HomeBase.Tests
{
    /// <summary>
    /// Each export the wizard offers, as its worker runs it: a statistics session, then the
    /// ExportSetup holding the wizard's filter and format choices, which picks the writer and
    /// converter from ExportWriterFactory.
    /// </summary>
    [Collection("App")]
    public class ExportTests
    {
        /// <summary>
        /// One fixture serves the whole App collection, so the model and its records persist from
        /// test to test.
        /// </summary>
        private readonly AppFixture app;
        /// <summary>
        /// xUnit builds a new instance for each test method, so each test gets its own tag from the
        /// first eight hex digits of a GUID.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public ExportTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// The file name joins the tag, the format and a fresh GUID, so tests that export several
        /// times (four formats in a loop, or wants twice) never reuse a file. The statistics
        /// session is started after the filter is applied and before run writes the file. The whole
        /// file text is returned; if run throws, the exception reaches the test.
        /// </summary>
        private string Export(ExportFileFormat format, Action<ExportSetup> filter, Action<ExportSetup, string> run)
        {
            string file = Path.Combine(app.DataFolder, "export-" + tag + "-" + format + "-" + Guid.NewGuid().ToString("N"));
            var setup = new ExportSetup();
            setup.setFormatFile(new ExportFormatItem(format.ToString(), format));
            if (filter != null) filter(setup);
            app.Model.ExportStatistics.StartExportSession(format, file);
            run(setup, file);
            return File.ReadAllText(file);
        }

        /// <summary>
        /// Takes the first leaf with a non-empty label, and throws if the list has none.
        /// </summary>
        private static LookupListItem First(LookupListType list)
        {
            return list.ListItems.Cast<LookupListItem>().First(i => i.IsLeaf && StringEval.HasValue(i.Label));
        }

        /// <summary>
        /// Every field is fixed except the id and quantity, so tests can assert literal values such
        /// as PRIC|12.5 or BN|0141439513. Catalog names get the tag appended, so "Poetry" becomes
        /// "Poetry " plus the tag, and tests look them up by that label.
        /// </summary>
        private Listing NewListing(string id, int quantity, params string[] catalogs)
        {
            var lists = app.Model.Lists;
            var tx = app.Model.StartCommonTransaction();
            Listing l = app.Model.Listings.CreateNew();
            l.InventoryId = id + "-" + tag;
            l.PrimaryName = "Title, " + id;
            l.PrimaryCreator = "Austen, Jane";
            l.PrimaryIdent = "0141439513";
            // The quotes and the pipe test quoting and delimiter removal in
            // DelimitedListingExports.
            l.Description = "A \"fine\" copy | tight";
            l.MfgName = "Penguin";
            l.MfgYear = 1995;
            l.Price = 12.5;
            l.Quantity = quantity;
            l.ItemCondition = First(lists.BookConditionList);
            // Hardcover is what the HomeBase2 test expects as BIND|H and the Amazon test as the
            // Hardcover column.
            l.BindingType = lists.GetItemByBelravelCode(lists.BindingList, (int)BelravelBSACodes.HARDCOVER);
            l.Edition = First(lists.EditionList);
            l.Language = First(lists.LanguageList);
            l.Save();
            // Catalogs are attached after Save but inside the same transaction, which is committed
            // before the associations are reloaded.
            ListingImportHelper.ProcessBookCatalogs(l, catalogs.Select(c => c + " " + tag).ToList());
            tx.Commit();
            app.Model.Listings.ReloadAssociations();
            return l;
        }

        [Fact]
        public void HomeBase3XmlExportImportsBackToTheSameListing()
        {
            Listing l = NewListing("XML", 2, "Classics", "Fiction");
            string file = Path.Combine(app.DataFolder, "export-" + tag + ".xml");
            var setup = new ExportSetup();
            setup.setFormatFile(new ExportFormatItem("xml", ExportFileFormat.Homebase3));
            // Sets the date filter to the listing's own update time, so the new listing is
            // included in the export.
            setup.FilterType = ExportFilterType.ByDate;
            setup.ChangedSinceDate = l.TrackUpdated.Value;
            setup.exportBooksToFile(file);

            // Reads the file back in and reloads associations, so the lookup by inventory id sees
            // the imported record. The test expects that record to have a different Oid from the
            // original.
            new ImportBookInventoryFormatHelper().ImportBookInventoryFormatFile(file, false, false);
            app.Model.Listings.ReloadAssociations();
            Listing back = app.Model.Listings.GetListingByInventoryID(l.InventoryId);
            Assert.NotEqual(l.Oid, back.Oid);
            // Each property is read by name through reflection and compared with Equals; a
            // misspelled name makes GetProperty return null and the test fails.
            string[] fields = { "PrimaryName", "PrimaryCreator", "PrimaryIdent", "Description", "MfgName", "MfgYear", "Price", "Quantity",
                                "ItemConditionText", "BindingTypeText", "EditionText", "LanguageText", "CatalogNames" };
            foreach (string f in fields)
                Assert.Equal(typeof(Listing).GetProperty(f).GetValue(l, null), typeof(Listing).GetProperty(f).GetValue(back, null));
        }

        [Fact]
        public void HomeBase2ExportByCatalogWritesTaggedRecordsAndStatistics()
        {
            // Quantity 0 is the case expected to export as STAT|Sold. The second listing sits in
            // another catalog and must not appear.
            Listing inCatalog = NewListing("HB2", 0, "Poetry");
            NewListing("HB2OUT", 1, "Drama");
            // Single throws if the tagged label matches no catalog or more than one.
            LookupListItem poetry = app.Model.Lists.CatalogList.ListItems.Cast<LookupListItem>().Single(c => c.Label == "Poetry " + tag);
            string text = Export(ExportFileFormat.Homebase23, s => { s.FilterType = ExportFilterType.ByCatalog; s.AddCatalog(poetry.Oid); },
                                 (s, f) => s.exportBooksToFile(f));

            // The BOOS| line must be followed directly by the BOOK| line of the catalog's listing.
            Assert.Contains("BOOS|" + Environment.NewLine + "BOOK|" + inCatalog.InventoryId + Environment.NewLine, text);
            Assert.DoesNotContain("HB2OUT-" + tag, text);
            foreach (string line in new[] { "TNAM|Title, HB2", "BCAT|Poetry " + tag, "PRIC|12.5", "STAT|Sold", "TRAN|D", "BIND|H", "TDEL|1", "TCNT|1" })
                Assert.Contains(line, text);
            // The highest Oid is the session Export just opened; a count of 1 shows that only the
            // catalog's listing was counted.
            ExportStatistics stats = app.Model.ExportStatistics.GetAllItems().OrderBy(s => s.Oid).Last();
            Assert.Equal(1, stats.NumberExported);
            Assert.Equal(ExportFileFormat.Homebase23, stats.FileFormat);
        }

        [Fact]
        public void AmazonExportOfChangesSinceLeavesOlderListingsOut()
        {
            // The 20 ms pause puts since after OLD's update time and before AMZ's, so the date
            // filter can tell the two apart.
            NewListing("OLD", 1);
            Thread.Sleep(20);
            DateTime since = DateTime.Now;
            Listing l = NewListing("AMZ", 3);
            string[] lines = Export(ExportFileFormat.AmazonBookLoader, s => { s.FilterType = ExportFilterType.ByDate; s.ChangedSinceDate = since; },
                                    (s, f) => s.exportBooksToFile(f)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            // The header row ends with a tab, as does every data row.
            Assert.Equal("author\ttitle\tprice\tpublisher\tpub-date\tbinding\tsku\tquantity\tproduct-id\tproduct-id-type\tcondition\titem-note\tillustrator\t", lines[0]);
            // Only the header and one row remain, so OLD and all earlier listings are filtered
            // out.
            Assert.Equal(2, lines.Length);
            // Product-id-type 1 goes with the ten-character ISBN. The description's quotes and
            // pipe pass through unchanged in this tab-separated format.
            Assert.Equal("Austen, Jane\tTitle, AMZ\t12.5\tPenguin\t1995\tHardcover\t" + l.InventoryId + "\t3\t0141439513\t1\t" + l.ItemConditionText
                         + "\tA \"fine\" copy | tight\t\t", lines[1]);
        }

        [Fact]
        public void UIEEExportWritesTaggedFieldsCatalogsAndSoldStatus()
        {
            Listing l = NewListing("UIEE", 0, "Maps");
            // With no filter, the file holds every listing in the database, so the one record is
            // picked out below by its id.
            string text = Export(ExportFileFormat.UIEE, null, (s, f) => s.exportBooksToFile(f));
            // The text is split on UR| and exactly one piece may begin with this listing's
            // inventory id.
            string record = text.Split(new[] { "UR|" }, StringSplitOptions.None).Single(r => r.StartsWith(l.InventoryId));
            // Each tag line must end with a newline, so a longer value with the same prefix would
            // not pass.
            foreach (string line in new[] { "TI|Title, UIEE", "AA|Austen, Jane", "BN|0141439513", "PR|12.5", "MT|Maps " + tag, "XB|2", "CO|0", "LG|" + l.Language.ItemIsoCode3, "DP|1995" })
                Assert.Contains(line + Environment.NewLine, record);
        }

        [Fact]
        public void DelimitedListingExportsQuoteCommasAndDropTheirOwnDelimiter()
        {
            Listing l = NewListing("DEL", 1);
            var expected = new Dictionary<ExportFileFormat, string>
            {
                { ExportFileFormat.CommaDelimited, "\"" + l.InventoryId + "\",\"0141439513\",\"Book\",\"Title, DEL\"" },
                { ExportFileFormat.TabDelimited, l.InventoryId + "\t0141439513\tBook\tTitle, DEL\t" },
                { ExportFileFormat.TildeDelimited, l.InventoryId + "~0141439513~Book~Title, DEL~" },
                { ExportFileFormat.PipeDelimited, l.InventoryId + "|0141439513|Book|Title, DEL|" },
            };
            foreach (var e in expected)
            {
                string text = Export(e.Key, null, (s, f) => s.exportBooksToFile(f));
                // Only the comma format begins with a header naming the first four columns; the
                // other formats are checked only for Book ID.
                Assert.StartsWith(e.Key == ExportFileFormat.CommaDelimited ? "Book ID,ISBN,Listing Type,Title," : "Book ID", text);
                Assert.Contains(e.Value, text);
                // Comma output doubles the inner quotes and wraps the field, and pipe output drops
                // the pipe, leaving two spaces ("copy  tight"). Tab and tilde output keep the text
                // as it is.
                Assert.Contains(e.Key == ExportFileFormat.CommaDelimited ? "\"A \"\"fine\"\" copy | tight\"" : e.Key == ExportFileFormat.PipeDelimited ? "|A \"fine\" copy  tight|" : "A \"fine\" copy | tight", text);
            }
            // The export file path is used here as a folder that does not exist, so the write
            // throws DirectoryNotFoundException.
            Assert.Throws<DirectoryNotFoundException>(() => Export(ExportFileFormat.TabDelimited, null, (s, f) => s.exportBooksToFile(Path.Combine(f, "listings.txt"))));
        }

        [Fact]
        public void WantsExportToHomeBase2AndDelimited()
        {
            var tx = app.Model.StartCommonTransaction();
            Client c = app.Model.Clients.CreateNew();
            c.ClientId = "WC-" + tag; c.ClientName = "John Smith";
            c.Save();
            Want w = app.Model.Wants.CreateNew();
            w.WantId = "W-" + tag; w.PrimaryName = "The Hobbit"; w.PrimaryCreator = "Tolkien"; w.Client = c; w.PriceMax = 500.5; w.MustHaveCover = true;
            w.BindingType = app.Model.Lists.GetItemByBelravelCode(app.Model.Lists.BindingList, (int)BelravelBSACodes.SOFT_COVER);
            w.Save();
            tx.Commit();

            string hb2 = Export(ExportFileFormat.Homebase23, null, (s, f) => s.exportWantsToFile(f));
            // MustHaveCover true is expected as JACK|True and PriceMax 500.5 as PRCZ|500.5, with
            // the record framed by WANS| and WANE| lines.
            foreach (string line in new[] { "WANS|", "WANT|" + w.WantId, "CLNT|" + c.ClientId, "TNAM|The Hobbit", "BIND|S", "JACK|True", "PRCZ|500.5", "STAT|Pending", "WANE|" })
                Assert.Contains(line + Environment.NewLine, hb2);
            string tab = Export(ExportFileFormat.TabDelimited, null, (s, f) => s.exportWantsToFile(f));
            // The empty field after Tolkien is checked as an empty column between two tabs.
            Assert.Contains(w.WantId + "\tThe Hobbit\tTolkien\t\t" + w.BindingTypeText + "\t" + c.ClientId + "\tJohn Smith\tFalse\tFalse\tTrue\tFalse\t", tab);
        }

        [Fact]
        public void ClientsCatalogsAndInvoicesExportToDelimited()
        {
            var tx = app.Model.StartCommonTransaction();
            Client c = app.Model.Clients.CreateNew();
            // The comma in CompanyName and the newline in Notes test quoting in the comma format
            // and newline replacement in the pipe format.
            c.ClientId = "C-" + tag; c.ClientName = "Jane Doe"; c.CompanyName = "Doe, Books"; c.City = "Boston"; c.Notes = "line1\nline2";
            c.Save();
            Invoice inv = app.Model.Invoices.CreateNew();
            inv.InvoiceId = "I-" + tag; inv.Client = c; inv.ShippingAmt = 4.5; inv.PrivateNotes = "paid\nin full";
            inv.Save();
            tx.Commit();
            // NewListing commits its own transaction, so the invoice link is made in a second
            // transaction after it.
            Listing sold = NewListing("INV", 0, "Rare");
            tx = app.Model.StartCommonTransaction();
            var link = new InvoiceListing(app.Model.CommonSession) { Invoice = inv, Listing = sold, ListingCount = 1 };
            link.Save();
            tx.Commit();

            Assert.Contains("\"" + c.ClientId + "\",\"Jane Doe\",\"" + c.ClientTypeText + "\",\"Doe, Books\",\"\",\"\",\"\",\"Boston\",", Export(ExportFileFormat.CommaDelimited, null, (s, f) => s.exportClientsToFile(f)));
            // The newline in Notes must come out as one space between the pipes.
            Assert.Contains("|line1 line2|", Export(ExportFileFormat.PipeDelimited, null, (s, f) => s.exportClientsToFile(f)));
            LookupListItem rare = app.Model.Lists.CatalogList.ListItems.Cast<LookupListItem>().Single(i => i.Label == "Rare " + tag);
            // Catalog rows start with the catalog's Oid, followed by its label.
            Assert.Contains(rare.Oid + "~Rare " + tag + "~", Export(ExportFileFormat.TildeDelimited, null, (s, f) => s.exportCatalogsToFile(f)));
            string invoices = Export(ExportFileFormat.TabDelimited, null, (s, f) => s.exportInvoicesToFile(f));
            Assert.Contains(inv.InvoiceId + "\t", invoices);
            Assert.Contains("\t" + sold.InventoryId + "\t1\t", invoices);
            Assert.Contains("\t4.5\t", invoices);
            // The newline in PrivateNotes must come out as one space in the tab row.
            Assert.Contains("\tpaid in full\t", invoices);
        }
    }
}
