/*
 * Checks the program's reports by saving records under fixed ids and building each report, either
 * over a collection filtered to those ids or over a list of objects. Each report's generated
 * document is then read as plain text. The expected strings assume that fields on one row are
 * separated by single spaces and that money shows two decimal places. Lines strips carriage
 * returns before splitting, so assertions can match whole lines, starts or ends. The mailing-label
 * test drives a modal dialog and uses a timer to read and close the preview form that opens while
 * ShowDialog is blocking.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.BackgroundWorkers;
using HomeBase.UI.Reports;
using Xunit;

namespace HomeBase.Tests
{
    [Collection("App")]
    public class ReportsTests
    {
        private readonly AppFixture app;

        public ReportsTests(AppFixture app)
        {
            this.app = app;
        }

        private Listing NewListing(string id, string title)
        {
            Listing l = app.Model.Listings.CreateNew();
            // Price 12.5 and quantity 2 are fixed, so the listing reports can be checked for 2 and
            // 12.50; the creator is "Author " plus the id.
            l.InventoryId = id; l.PrimaryName = title; l.PrimaryCreator = "Author " + id; l.Price = 12.5; l.Quantity = 2;
            l.Save();
            return l;
        }

        private Client NewClient(string id)
        {
            Client c = app.Model.Clients.CreateNew();
            // Fixed address fields and an id-based email, which the client and mailing-label
            // reports are checked for.
            c.ClientId = id; c.ClientName = "Name " + id; c.AddressLine1 = "1 Main St"; c.City = "Town"; c.Email = id + "@x.org";
            c.Save();
            return c;
        }

        private static string[] Lines(DevExpress.XtraReports.UI.XtraReport report)
        {
            // Removing \r before splitting on \n gives clean lines from both CRLF and LF text, so
            // Contains can match a whole line exactly.
            return report.CreateDocumentText().Replace("\r", "").Split('\n');
        }

        [Fact]
        public void ListingReportsAndPrintShowTheFilteredListings()
        {
            Listing l = NewListing("RPT-L1", "Report Title");
            // The exact inventory id keeps the reports to this one listing.
            XPCollection<Listing> filtered = app.Model.Listings.GetFilteredList(new BinaryOperator("InventoryId", "RPT-L1"));
            var list = new ListingListViewReport();
            list.InitializeReport(filtered);
            // The list report is generated through the background worker's work method, called
            // directly on this thread.
            new GenerateReportBackgroundWorker().DoWorkInBackground(list);
            // The row starts with id, creator, title and quantity, and ends with the price at two
            // places: 12.5 shows as 12.50.
            Assert.Contains(Lines(list), s => s.StartsWith("RPT-L1 Author RPT-L1 Report Title 2 ") && s.EndsWith("12.50"));
            var detail = new ListingDetailViewReport();
            detail.InitializeReport(filtered);
            Assert.Contains(Lines(detail), s => s.StartsWith("RPT-L1 Author RPT-L1 Report Title"));
            var overview = new ListingOverviewReport();
            overview.InitializeReport(filtered);
            Assert.Contains(Lines(overview), s => s.StartsWith("RPT-L1 Report Title 2"));
            var print = new ListingEditScreenReport();
            // The print report takes a plain list of objects and lays fields out as "Label: value"
            // lines.
            print.InitializeReport(new List<XPObject> { l });
            string[] sheet = Lines(print);
            Assert.Contains("Title: Report Title", sheet);
            Assert.Contains("Quantity: 2", sheet);
        }

        [Fact]
        public void WantReportsAndPrintShowClientAndTitle()
        {
            Want w = app.Model.Wants.CreateNew();
            w.PrimaryName = "Wanted RPT-W1"; w.PrimaryCreator = "Want Author"; w.Client = NewClient("RPT-W1");
            w.Save();
            XPCollection<Want> filtered = app.Model.Wants.GetFilteredList(new BinaryOperator("PrimaryName", "Wanted RPT-W1"));
            var byClient = new WantsByClientReport();
            byClient.InitializeReport(filtered);
            // Three reports hold the same fields in two orders: client, author, title here, but
            // author, title, client in the detail and print views.
            Assert.Contains("Name RPT-W1 Want Author Wanted RPT-W1", Lines(byClient));
            var detail = new WantsDetailViewReport();
            detail.InitializeReport(filtered);
            Assert.Contains("Want Author Wanted RPT-W1 Name RPT-W1", Lines(detail));
            var print = new WantEditScreenReport();
            print.InitializeReport(new List<XPObject> { w });
            Assert.Contains("Want Author Wanted RPT-W1 Name RPT-W1", Lines(print));
        }

        [Fact]
        public void ClientReportsAndMailingLabelsShowNameAndAddress()
        {
            Client c = NewClient("RPT-C1");
            XPCollection<Client> filtered = app.Model.Clients.GetFilteredList(new BinaryOperator("ClientId", "RPT-C1"));
            var detail = new ClientsReport();
            detail.InitializeReport(filtered);
            // Kept as one string, so these Contains checks search the whole text rather than whole
            // lines.
            string text = detail.CreateDocumentText();
            Assert.Contains("RPT-C1 Name RPT-C1 1 Main St", text);
            Assert.Contains("RPT-C1@x.org", text);
            var print = new ClientEditScreenReport();
            print.InitializeReport(new List<XPObject> { c });
            // Apart from the first two lines of each, the print report's text must equal the
            // client report's.
            Assert.Equal(text.Split('\n').Skip(2), print.CreateDocumentText().Split('\n').Skip(2));

            string preview = null;
            // Ticks every 200 ms; the first open form with a TextBox is taken as the label
            // preview, whose text is kept before the form is closed.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    TextBox box = f.Controls.OfType<TextBox>().FirstOrDefault();
                    if (box != null) { preview = box.Text; timer.Stop(); f.Close(); }
                }
            };
            var form = new MailingLabelForm();
            form.InitializeDialog(filtered);
            // The accept click is made from Shown, while ShowDialog is blocking; the timer started
            // just before it catches the preview.
            form.Shown += (s, e) => { timer.Start(); form.AcceptButton.PerformClick(); };
            form.ShowDialog();
            // Blank lines are dropped; the label must read name, address line, town, in that
            // order.
            Assert.Equal(new[] { "Name RPT-C1", "1 Main St", "Town" }, preview.Replace("\r", "").Split('\n').Where(x => x.Length > 0));
        }

        [Fact]
        public void InvoiceReportShowsLinesAndTaxTotalsShowTaxes()
        {
            Invoice inv = app.Model.Invoices.CreateNew();
            // Totals and tax are set directly rather than computed from the lines: 30 total and
            // 1.5 tax.
            inv.InvoiceId = "RPT-I1"; inv.Client = NewClient("RPT-I1"); inv.InvoiceTotal = 30; inv.Tax1Amount = 1.5; inv.TaxTotal = 1.5;
            inv.ListingLinks.Add(new InvoiceListing(inv.Session) { Listing = NewListing("RPT-I1A", "Sold One"), ListingCount = 1, ListingPrice = 10 });
            inv.ListingLinks.Add(new InvoiceListing(inv.Session) { Listing = NewListing("RPT-I1B", "Sold Two"), ListingCount = 2, ListingPrice = 7 });
            inv.Save();
            var report = new InvoiceReport();
            report.InitializeReport(new List<Invoice> { inv });
            string[] lines = Lines(report);
            // One line carries the invoice id, client name and the first listing line, and ends
            // with the 30.00 total.
            Assert.Contains(lines, s => s.StartsWith("RPT-I1 ") && s.Contains("Name RPT-I1") && s.Contains("RPT-I1A Sold One 1 ") && s.EndsWith("30.00"));
            Assert.Contains(lines, s => s.Contains("RPT-I1B Sold Two 2 ") && s.Contains("7.00"));
            var tax = new TaxTotalsReport();
            tax.InitializeReport(app.Model.Invoices.GetFilteredList(new BinaryOperator("InvoiceId", "RPT-I1")));
            // The tax row has four space-separated words, starting with the id and ending with the
            // 1.50 tax.
            Assert.Contains(Lines(tax), s => s.StartsWith("RPT-I1 ") && s.EndsWith("1.50") && s.Split(' ').Length == 4);
        }

        [Fact]
        public void CatalogAndCategoryReportsShowNamesCountsAndListings()
        {
            var lists = app.Model.Lists;
            LookupListItem catalog = lists.CreateCustomLookupListItem(lists.CatalogList);
            catalog.Label = "RPT Catalog"; catalog.Summary = "Rare books";
            catalog.Save();
            Listing l = NewListing("RPT-K1", "Catalogued");
            app.Model.Listings.AssociateListingsToLookupListItem(catalog, new List<Listing> { l });
            // The first category also gets the listing, so the categories report has a row for it.
            LookupListItem category = lists.CategoryList.ListItems.Cast<LookupListItem>().First();
            app.Model.Listings.AssociateListingsToLookupListItem(category, new List<Listing> { l });

            var names = new CatalogNamesReport();
            names.InitializeReport(lists.CatalogList, lists.CatalogList.ListItems);
            Assert.Contains("RPT Catalog", Lines(names));
            var listView = new CatalogListViewReport();
            listView.InitializeReport(lists.CatalogList, lists.CatalogList.ListItems);
            // The row is name, summary, then the count of attached listings, here 1.
            Assert.Contains("RPT Catalog Rare books 1", Lines(listView));
            var detail = new CatalogDetailViewReport();
            detail.InitializeReport(lists.CatalogList, lists.CatalogList.ListItems);
            Assert.Contains(Lines(detail), s => s.StartsWith("RPT Catalog RPT-K1 Author RPT-K1 Catalogued"));
            var categories = new CatalogDetailViewReport();
            // The catalog detail report is reused for categories over GetCategoriesWithBooks; its
            // first line is the title, and rows start with the category's full path label.
            categories.InitializeReport(lists.CategoryList, lists.GetCategoriesWithBooks());
            string[] lines = Lines(categories);
            Assert.Equal("Categories title", lines[0]);
            Assert.Contains(lines, s => s.StartsWith(category.FullPathLabel + " RPT-K1 "));
        }

        [Fact]
        public void MappingsReportShowsOwnItemsWithTheirMapping()
        {
            var lists = app.Model.Lists;
            LookupListItem own = lists.CreateCustomLookupListItem(lists.BookConditionList);
            LookupListItem mapped = lists.BookConditionList.ListItems.Cast<LookupListItem>().First(i => i.IsBelravelOwned);
            // A custom condition item mapped to a built-in one; the mappings report shows its
            // label followed by the mapped item's label.
            own.Label = "RPT Foxed"; own.Mapping = mapped;
            own.Save();
            var report = new MappingsReport();
            report.InitializeReport(lists.GetAllLookupListItemsForMappingReport());
            Assert.Contains("RPT Foxed " + mapped.Label, Lines(report));
        }
    }
}
