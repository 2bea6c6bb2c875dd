/*
 * Builds each list report in code around one binding source. The constructor lays out a page
 * header with a title row and a caption row, plus a detail band with a single row. AddColumn adds
 * a caption and a bound cell together, and SetRows copies the items into the source. Subclasses
 * call AddColumn and SortBy in their constructors and SetRows from an InitializeReport method,
 * some after flattening nested data into small row classes. Bindings are property paths on each
 * row object, so a dotted path reads through a related object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraReports.UI;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Reports
{
    /// <summary>
    /// Base of the list reports: a page header row of column captions and one detail row per
    /// item, each cell bound to a property of the item. Subclasses name their columns and pass
    /// their items to SetRows.
    /// </summary>
    public abstract class TableReport : XtraReport
    {
        /// <summary>
        /// The report's DataSource. Every detail cell binds to it, and SetRows replaces the list it
        /// holds.
        /// </summary>
        private readonly BindingSource bindingSource1 = new BindingSource();
        private readonly XRTableRow headerRow = new XRTableRow();
        /// <summary>
        /// Header captions and detail cells are added in pairs by AddColumn, so the nth caption
        /// stays over the nth cell.
        /// </summary>
        private readonly XRTableRow detailRow = new XRTableRow();
        private readonly DetailBand detail = new DetailBand();
        /// <summary>
        /// Kept as a field so SetTitle can change the title after construction.
        /// </summary>
        private readonly XRTableCell titleCell = new XRTableCell { Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold) };

        protected TableReport(string title)
        {
            // Named after the concrete subclass, for example ClientsReport.
            Name = GetType().Name;
            PageHeaderBand header = new PageHeaderBand();
            XRTable titleTable = new XRTable();
            XRTableRow titleRow = new XRTableRow();
            titleCell.Text = title;
            titleRow.Cells.AddRange(new[] { titleCell });
            XRTable headerTable = new XRTable();
            titleTable.Rows.AddRange(new[] { titleRow });
            headerTable.Rows.AddRange(new[] { headerRow });
            header.Controls.AddRange(new XRControl[] { titleTable, headerTable });
            XRTable detailTable = new XRTable();
            detailTable.Rows.AddRange(new[] { detailRow });
            detail.Controls.AddRange(new XRControl[] { detailTable });
            // With no rows, the detail band prints nothing and only the header remains.
            detail.PrintOnEmptyDataSource = false;
            Bands.AddRange(new Band[] { header, detail });
            DataSource = bindingSource1;
        }

        protected void AddColumn(string caption, string property)
        {
            AddColumn(caption, property, null);
        }

        /// <summary>
        /// format is a .NET composite format applied to the bound value. For example, "{0:c2}"
        /// shows 12.5 as a currency amount with two decimals; without a format, the value's default
        /// text is used.
        /// </summary>
        protected void AddColumn(string caption, string property, string format)
        {
            headerRow.Cells.AddRange(new[] { new XRTableCell { Text = caption, Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold) } });
            XRTableCell cell = new XRTableCell();
            if (format == null)
            {
                cell.DataBindings.Add("Text", bindingSource1, property);
            }
            else
            {
                cell.DataBindings.Add("Text", bindingSource1, property, format);
            }
            detailRow.Cells.AddRange(new[] { cell });
        }

        /// <summary>
        /// Lets one report show either the catalog title or the category title, depending on the
        /// list type.
        /// </summary>
        protected void SetTitle(LookupListType list, string catalogsTitle, string categoriesTitle)
        {
            titleCell.Text = LookupListService.IsCategoryListType(list) ? categoriesTitle : catalogsTitle;
        }

        /// <summary>
        /// Sorts detail rows ascending by a property path. Each further call adds another sort key
        /// after the earlier ones.
        /// </summary>
        protected void SortBy(string property)
        {
            detail.SortFields.Add(new GroupField(property, XRColumnSortOrder.Ascending));
        }

        /// <summary>
        /// Copies any enumerable into a List&lt;object&gt;, which gives the binding source an
        /// indexed list. The items are enumerated once, here.
        /// </summary>
        protected void SetRows(IEnumerable items)
        {
            List<object> rows = new List<object>();
            foreach (object item in items)
            {
                rows.Add(item);
            }
            bindingSource1.DataSource = rows;
        }
    }

    public class ListingListViewReport : TableReport
    {
        public ListingListViewReport() : base(UserInterface.General_Listings)
        {
            AddColumn(FieldNames.ItemID, "InventoryId");
            AddColumn(FieldNames.Author, "PrimaryCreator");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.Quantity, "Quantity");
            // Price is shown as currency with two decimals.
            AddColumn(FieldNames.Price, "Price", "{0:c2}");
            SortBy("InventoryId");
        }

        public void InitializeReport(XPCollection<Listing> listings) { SetRows(listings); }
    }

    public class ListingDetailViewReport : TableReport
    {
        public ListingDetailViewReport() : base(UserInterface.General_Listings)
        {
            AddColumn(FieldNames.ItemID, "InventoryId");
            AddColumn(FieldNames.ISBN, "PrimaryIdent");
            AddColumn(FieldNames.Author, "PrimaryCreator");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.Publisher, "PublisherText");
            AddColumn(FieldNames.Binding, "BindingTypeText");
            AddColumn(FieldNames.Edition, "EditionText");
            AddColumn(FieldNames.Condition, "ItemConditionText");
            AddColumn(FieldNames.JacketCondition, "CoverConditionText");
            AddColumn(FieldNames.Description, "Description");
            AddColumn(FieldNames.Quantity, "Quantity");
            AddColumn(FieldNames.Price, "Price", "{0:c2}");
            AddColumn(FieldNames.Catalogs, "CatalogNames");
            AddColumn(FieldNames.Categories, "CategoryNames");
            SortBy("InventoryId");
        }

        public void InitializeReport(XPCollection<Listing> listings) { SetRows(listings); }
    }

    public class ListingOverviewReport : TableReport
    {
        public ListingOverviewReport() : base(UserInterface.General_Listings)
        {
            AddColumn(FieldNames.ItemID, "InventoryId");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.Quantity, "Quantity");
            AddColumn(FieldNames.Cost, "Cost", "{0:c2}");
            AddColumn(FieldNames.Price, "Price", "{0:c2}");
            AddColumn(FieldNames.Location, "InventoryLocationText");
            SortBy("InventoryId");
        }

        public void InitializeReport(XPCollection<Listing> listings) { SetRows(listings); }
    }

    public class WantsByClientReport : TableReport
    {
        public WantsByClientReport() : base(UserInterface.General_Wants)
        {
            AddColumn(UserInterface.General_Client, "ClientName");
            AddColumn(FieldNames.Author, "PrimaryCreator");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.ISBN, "PrimaryIdent");
            SortBy("ClientName");
        }

        public void InitializeReport(XPCollection<Want> wants) { SetRows(wants); }
    }

    public class WantsDetailViewReport : TableReport
    {
        public WantsDetailViewReport() : base(UserInterface.General_Wants)
        {
            AddColumn(FieldNames.Author, "PrimaryCreator");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.ISBN, "PrimaryIdent");
            AddColumn(FieldNames.Publisher, "PublisherText");
            AddColumn(FieldNames.Binding, "BindingTypeText");
            AddColumn(FieldNames.Language, "LanguageText");
            AddColumn(FieldNames.Keywords, "Keywords");
            AddColumn(UserInterface.General_Client, "ClientName");
            SortBy("PrimaryName");
        }

        public void InitializeReport(XPCollection<Want> wants) { SetRows(wants); }
    }

    public class ClientsReport : TableReport
    {
        public ClientsReport() : base(UserInterface.General_Clients)
        {
            AddColumn(FieldNames.ClientID, "ClientId");
            AddColumn(FieldNames.ClientName, "ClientName");
            AddColumn(FieldNames.Company, "CompanyName");
            // The dotted path reads FullAddress from the client's related Address object.
            AddColumn(UserInterface.Clients_EditForm_Address, "Address.FullAddress");
            AddColumn(FieldNames.PhonePrimary, "PhonePrimary");
            AddColumn(FieldNames.EMail, "Email");
            SortBy("ClientName");
        }

        public void InitializeReport(XPCollection<Client> clients) { SetRows(clients); }
    }

    public class InvoiceReport : TableReport
    {
        public InvoiceReport() : base(UserInterface.General_Invoices)
        {
            // These paths read through the InvoiceLineRow wrapper: Invoice.* gives the invoice
            // fields and Line.* gives the line's fields.
            AddColumn(FieldNames.InvoiceID, "Invoice.InvoiceId");
            AddColumn(FieldNames.InvoiceDate, "Invoice.InvoiceDate", "{0:d}");
            AddColumn(FieldNames.Client, "Invoice.ClientName");
            AddColumn(UserInterface.Invoices_EditForm_BillingAddress, "Invoice.BillingAddress.FullAddress");
            AddColumn(FieldNames.PaymentType, "Invoice.PaymentTypeText");
            AddColumn(ReportsText.Invoice_ListingID, "Line.Listing.InventoryId");
            AddColumn(ReportsText.Invoice_ListingTitle, "Line.Listing.PrimaryName");
            AddColumn(ReportsText.Invoice_Quantity, "Line.ListingCount");
            AddColumn(ReportsText.Invoice_UnitPrice, "Line.ListingPrice", "{0:c2}");
            AddColumn(FieldNames.InvoiceTotal, "Invoice.InvoiceTotal", "{0:c2}");
            // Sorting by invoice id keeps the lines of one invoice together.
            SortBy("Invoice.InvoiceId");
        }

        /// <summary>
        /// One row per invoice line (a row without a line for an invoice that has none), the
        /// invoices in InvoiceId order.
        /// </summary>
        public void InitializeReport(IEnumerable<Invoice> invoices)
        {
            // Flattens invoices into rows. An invoice with 3 lines gives 3 rows that repeat its
            // invoice fields; one with no lines gives a single row whose Line is null.
            List<InvoiceLineRow> rows = new List<InvoiceLineRow>();
            foreach (Invoice invoice in invoices)
            {
                foreach (InvoiceListing line in invoice.ListingLinks)
                {
                    rows.Add(new InvoiceLineRow { Invoice = invoice, Line = line });
                }
                if (invoice.ListingLinks.Count == 0) rows.Add(new InvoiceLineRow { Invoice = invoice });
            }
            SetRows(rows);
        }

        /// <summary>
        /// Row object for this report. Its property names are the first step of the binding paths
        /// above.
        /// </summary>
        public class InvoiceLineRow
        {
            public Invoice Invoice { get; set; }
            public InvoiceListing Line { get; set; }
        }
    }

    public class TaxTotalsReport : TableReport
    {
        public TaxTotalsReport() : base(ReportsText.TaxTotalsReport_Title)
        {
            AddColumn(FieldNames.InvoiceID, "InvoiceId");
            AddColumn(FieldNames.InvoiceDate, "InvoiceDate", "{0:d}");
            AddColumn(FieldNames.Tax1, "Tax1Amount", "{0:c2}");
            AddColumn(FieldNames.Tax2, "Tax2Amount", "{0:c2}");
            AddColumn(FieldNames.Tax3, "Tax3Amount", "{0:c2}");
            AddColumn(FieldNames.Taxes, "TaxTotal", "{0:c2}");
            // Rows are ordered by date rather than by id.
            SortBy("InvoiceDate");
        }

        public void InitializeReport(XPCollection<Invoice> invoices) { SetRows(invoices); }
    }

    /// <summary>
    /// Catalogs or categories with their description and number of listings.
    /// </summary>
    public class CatalogListViewReport : TableReport
    {
        public CatalogListViewReport() : base(UserInterface.General_Catalogs)
        {
            // FullPathLabel, Summary and AssocListingsCount are read from each list item.
            AddColumn(UserInterface.ManageCatalogs_CatalogName, "FullPathLabel");
            AddColumn(UserInterface.ManageCatalogs_CatalogDescription, "Summary");
            AddColumn(UserInterface.General_Listings, "AssocListingsCount");
        }

        public void InitializeReport(LookupListType list, XPCollection<LookupListItem> items)
        {
            SetTitle(list, ReportsText.CatalogsListView_CatalogsTitle, ReportsText.CatalogsListView_CategoriesTitle);
            SetRows(items);
        }
    }

    /// <summary>
    /// For each catalog or category, the listings it holds.
    /// </summary>
    public class CatalogDetailViewReport : TableReport
    {
        public CatalogDetailViewReport() : base(UserInterface.General_Catalogs)
        {
            AddColumn(UserInterface.ManageCatalogs_CatalogName, "Catalog");
            AddColumn(FieldNames.ItemID, "InventoryId");
            AddColumn(FieldNames.Author, "PrimaryCreator");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.Price, "Price", "{0:c2}");
        }

        /// <summary>
        /// Each catalog adds one row per linked listing, so a catalog with no listings adds no
        /// rows.
        /// </summary>
        public void InitializeReport(LookupListType list, XPCollection<LookupListItem> items)
        {
            SetTitle(list, ReportsText.CatalogsDetailView_CatalogsTitle, ReportsText.CatalogsDetailView_CategoriesTitle);
            List<CatalogListingRow> rows = new List<CatalogListingRow>();
            foreach (LookupListItem item in items)
            {
                foreach (ListingToLookupItem link in item.AssocListings)
                {
                    // Links without a listing are skipped.
                    if (link.AssocListing != null) rows.Add(new CatalogListingRow(item.FullPathLabel, link.AssocListing));
                }
            }
            SetRows(rows);
        }

        /// <summary>
        /// Copies the listing's values when the row is built, so the report reads the row and never
        /// the listing.
        /// </summary>
        public class CatalogListingRow
        {
            public CatalogListingRow(string catalog, Listing listing)
            {
                Catalog = catalog;
                InventoryId = listing.InventoryId;
                PrimaryCreator = listing.PrimaryCreator;
                PrimaryName = listing.PrimaryName;
                Price = listing.Price;
            }

            public string Catalog { get; private set; }
            public string InventoryId { get; private set; }
            public string PrimaryCreator { get; private set; }
            public string PrimaryName { get; private set; }
            public object Price { get; private set; }
        }
    }

    public class CatalogNamesReport : TableReport
    {
        public CatalogNamesReport() : base(UserInterface.General_CatalogNames)
        {
            AddColumn(ReportsText.CatalogNames_Name, "FullPathLabel");
        }

        public void InitializeReport(LookupListType list, XPCollection<LookupListItem> items)
        {
            SetTitle(list, ReportsText.CatalogNames_CatalogsTitle, ReportsText.CatalogNames_CategoryTitle);
            SetRows(items);
        }
    }

    /// <summary>
    /// Each list item with the Soltebex item it is mapped to.
    /// </summary>
    public class MappingsReport : TableReport
    {
        public MappingsReport() : base(ReportsText.MappingsReport_Title)
        {
            // Label and MappedItemText are read from each list item.
            AddColumn(ReportsText.MappingsReport_BooksellerAttribute, "Label");
            AddColumn(ReportsText.MappingsReport_BuyerSearchAttribute, "MappedItemText");
        }

        public void InitializeReport(XPCollection<LookupListItem> items) { SetRows(items); }
    }

    /// <summary>
    /// One sheet per selected object, for the edit-screen print buttons.
    /// </summary>
    public class ClientEditScreenReport : TableReport
    {
        /// <summary>
        /// No sort is set, so objects print in the order given.
        /// </summary>
        public ClientEditScreenReport() : base(UserInterface.General_Client)
        {
            AddColumn(FieldNames.ClientID, "ClientId");
            AddColumn(FieldNames.ClientName, "ClientName");
            AddColumn(FieldNames.Company, "CompanyName");
            AddColumn(UserInterface.Clients_EditForm_Address, "Address.FullAddress");
            AddColumn(FieldNames.PhonePrimary, "PhonePrimary");
            AddColumn(FieldNames.EMail, "Email");
            AddColumn(UserInterface.Clients_EditForm_Notes, "Notes");
        }

        /// <summary>
        /// SetRows takes the objects as they are; the bound property names are resolved on each
        /// object's actual type.
        /// </summary>
        public void InitializeReport(List<XPObject> clients) { SetRows(clients); }
    }

    public class WantEditScreenReport : TableReport
    {
        public WantEditScreenReport() : base(UserInterface.General_Want)
        {
            AddColumn(FieldNames.Author, "PrimaryCreator");
            AddColumn(FieldNames.Title, "PrimaryName");
            AddColumn(FieldNames.ISBN, "PrimaryIdent");
            AddColumn(FieldNames.Publisher, "PublisherText");
            AddColumn(FieldNames.Binding, "BindingTypeText");
            AddColumn(FieldNames.Keywords, "Keywords");
            AddColumn(UserInterface.General_Client, "ClientName");
            AddColumn(FieldNames.PrivateNotes, "PrivateNotes");
        }

        /// <summary>
        /// The wants print in the order given, one row each.
        /// </summary>
        public void InitializeReport(List<XPObject> wants) { SetRows(wants); }
    }
}
