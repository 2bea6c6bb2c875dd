/*
 * Drives the invoice screens of a shown main window the way a user would, then checks the records
 * that result. Each test creates its listings, invoices and clients through app.Model. It
 * registers with OnNextForm what to do in the form a panel action is about to open, triggers that
 * action on the Invoices tab panel, and asserts on the stored objects after the call returns.
 * Private handlers such as OnSaveMenuBtnClicked are reached by reflection. A 50 ms timer answers
 * any visible message box with Yes or OK, so delete and close confirmations never wait for a
 * person. The last test checks the tax and invoice-total formulas directly, with no form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;
using HomeBase.UI.Invoices;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Shell;
using HomeBase.Utilities;
using Xunit;
using static HomeBase.Tests.FormHelpers;

namespace HomeBase.Tests
{
    [Collection("App")]
    public class InvoicesTests : IDisposable
    {
        private readonly AppFixture app;
        /// <summary>
        /// Static because xUnit builds a new instance of this class for each test, so the main
        /// window is shown once and reused by every later test.
        /// </summary>
        private static MainForm main;
        /// <summary>
        /// Replaced in every constructor and disposed in Dispose, so only the current test's timer
        /// keeps answering boxes.
        /// </summary>
        private static Timer messageTimer;

        public InvoicesTests(AppFixture app)
        {
            this.app = app;
            // The message-box handler below matches button captions against the English words
            // "Yes" and "OK", so the UI culture must be English before any form opens.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            // Only the first instance shows the window; later instances find it already set.
            if (main == null) main = ShowMainWindow(app);
            // Code that reaches the main window through HomeBaseApp then acts on this shown
            // window, whose panels the tests drive.
            HomeBaseApp.MainApplicationWindow = main;
            // Confirmations (delete, save changes) are answered Yes/OK.
            messageTimer = new Timer { Interval = 50 };
            // A Windows Forms timer ticks on the UI thread's message loop, so it still fires while
            // a modal form or message box is running its own loop inside a test.
            messageTimer.Tick += (s, e) =>
            {
                // The box is recognised by its type name alone, and it must be visible, so a box
                // that was hidden but not yet disposed is not clicked again.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // Mono's message box buttons carry no DialogResult: they are found by their text.
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "OK") ?? buttons[0]).PerformClick();
            };
            // Ticks start at once, so boxes raised even during fixture setup are answered.
            messageTimer.Start();
        }

        public void Dispose()
        {
            // Stops this test's answering so it does not overlap the timer created by the next
            // constructor.
            messageTimer.Dispose();
        }

        /// <summary>
        /// Calls a non-public instance event handler by name, with a null sender and
        /// EventArgs.Empty, as a click would. GetMethod returns null for a name it cannot find, and
        /// the call then throws.
        /// </summary>
        private static void Call(object form, string method)
        {
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static TextBox TextBoxIn(Control edit)
        {
            // Depth-first search: returns the control itself when it is a TextBox, else the first
            // TextBox among its descendants, or null when there is none.
            return edit as TextBox ?? edit.Controls.Cast<Control>().Select(TextBoxIn).FirstOrDefault(box => box != null);
        }

        private static void Save(Form form)
        {
            // The handler is looked up on BaseEditForm rather than on the runtime type, and is
            // invoked on the given form with two null arguments.
            typeof(BaseEditForm).GetMethod("OnSaveMenuBtnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        private static string NewId()
        {
            // Ten characters: "I" and the first nine hex digits of a new GUID (for example
            // "I3f9a0c2b1"), so ids from different runs do not clash in the shared data.
            return "I" + Guid.NewGuid().ToString("N").Substring(0, 9);
        }

        private Listing NewListing(double price, int quantity)
        {
            // The listing is created, saved and committed inside one transaction. Its Quantity is
            // the stock that later tests expect invoice lines to draw down.
            using (HBTransaction tx = app.Model.Listings.StartTransaction())
            {
                Listing listing = app.Model.Listings.CreateNew();
                listing.InventoryId = NewId();
                listing.PrimaryName = "Invoice book " + listing.InventoryId;
                listing.Price = price;
                listing.Quantity = quantity;
                listing.Save();
                tx.Commit();
                return listing;
            }
        }

        /// <summary>
        /// Creates a stored invoice with one line for the listing: count 1, priced at the listing's
        /// price. No invoice total field is set here.
        /// </summary>
        private Invoice NewInvoice(Listing listing)
        {
            using (HBTransaction tx = app.Model.Invoices.StartTransaction())
            {
                Invoice invoice = app.Model.Invoices.CreateNew();
                invoice.InvoiceId = NewId();
                invoice.Save();
                new InvoiceListing(app.Model.CommonSession) { Invoice = invoice, Listing = listing, ListingCount = 1, ListingPrice = listing.Price }.Save();
                tx.Commit();
                return invoice;
            }
        }

        private Client NewClient(string city)
        {
            // Saved straight away, with no transaction, so it can be chosen in the client lookup.
            Client client = app.Model.Clients.CreateNew();
            client.ClientName = "Invoice client " + NewId();
            client.City = city;
            client.Save();
            return client;
        }

        private static void AddLine(Form f, Listing listing)
        {
            // The handler is registered before the click below opens the dialog. It ticks the row
            // whose Tag is this very listing object and presses Add; First throws if that listing
            // is not offered.
            OnNextForm<AddListingsToInvoiceForm>(d =>
            {
                ListView list = (ListView)d.Controls.Find("listingsList", true)[0];
                list.Items.Cast<ListViewItem>().First(i => i.Tag == listing).Checked = true;
                ((Button)d.Controls.Find("addButton", true)[0]).PerformClick();
            });
            Call(f, "OnAddInvoiceItemsClicked");
        }

        /// <summary>
        /// Returns the Invoices panel with the given invoices selected, so its Edit, Delete and
        /// Clone actions act on them. With no invoices given, the focused row is left as it is.
        /// </summary>
        private static InvoicesTabPanel Panel(params Invoice[] select)
        {
            InvoicesTabPanel panel = main.InvoicesTabPanel;
            // Rows of a grid on a hidden tab page cannot be selected: show the Invoices tab first.
            Control page = panel.Parent;
            while (!(page is DevExpress.XtraTab.XtraTabPage)) page = page.Parent;
            ((DevExpress.XtraTab.XtraTabControl)page.Parent).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)page;
            ResultsGrid grid = (ResultsGrid)panel.Controls.Find("resultsGrid1", true)[0];
            // Reloading first makes invoices created earlier in this test appear as rows.
            grid.ReloadAll();
            // Lets the reload's pending messages run before RowCount is read.
            Application.DoEvents();
            GridView view = grid.MainGridView;
            // Each invoice's row is found by reference equality on the "This" column; First throws
            // if an invoice is not shown.
            int[] rows = select.Select(invoice => Enumerable.Range(0, view.RowCount).First(r => view.GetRowCellValue(r, "This") == invoice)).ToArray();
            if (rows.Length > 0) view.FocusedRowHandle = rows[0];
            view.ClearSelection();
            foreach (int row in rows) view.SelectRow(row);
            return panel;
        }

        [Fact]
        public void NewInvoiceWithClientItemsAndTaxIsSaved()
        {
            // Tax 1 is set to 10% before the form opens. The setting is not restored afterwards.
            app.Model.Settings.SetDoubleSetting("taxes.tax1.amount", 0.1);
            Listing listing = NewListing(8, 5);
            Client client = app.Model.Clients.CreateNew();
            client.ClientName = "Invoice client " + NewId();
            client.City = "Lyon";
            client.Save();
            string id = NewId();
            // Starts true, so the assertion below also fails if the form callback never ran.
            bool untouchedSaveEnabled = true;
            OnNextForm<InvoicesEditForm>(f =>
            {
                // A new invoice left untouched has nothing to save.
                untouchedSaveEnabled = f.Controls.Find("btnSave", true).Single().Enabled;
                Field<HBEditControl>(f, "invoiceIdEdit").EditValue = id;
                Field<HBEditControl>(f, "clientLookupEdit").EditValue = client;
                AddLine(f, listing);
                OnNextForm<InvoiceItemEditForm>(d =>
                {
                    ((NumericUpDown)d.Controls.Find("quantityEdit", true)[0]).Value = 3;
                    ((NumericUpDown)d.Controls.Find("priceEdit", true)[0]).Value = 10;
                    ((Button)d.Controls.Find("okButton", true)[0]).PerformClick();
                });
                // The form holds a single line here, so the edit dialog opens on the line that
                // AddLine added.
                Call(f, "OnEditInvoiceItemClicked");
                // Discount and shipping are typed, as a user does.
                TextBoxIn(Field<Control>(f, "invoiceDiscountEdit")).Text = "2";
                // Traced: the line becomes 3 × 10 = 30, and 30 − discount 2 = 28 subtotal. Tax 1
                // is 10% of 28 + shipping 4, that is 3.2, so the total is 28 + 4 + 3.2 = 35.2.
                TextBoxIn(Field<Control>(f, "invoiceShippingTotalEdit")).Text = "4";
                Field<DevExpress.XtraEditors.CheckEdit>(f, "tax1IncludedCheck").Checked = true;
                Save(f);
                f.Close();
            });
            // Opens the new-invoice form, which runs the callback above; the assertions below run
            // after this call returns.
            main.InvoicesTabPanel.AddNewItemClicked();

            Assert.False(untouchedSaveEnabled);
            Invoice saved = app.Model.Invoices.GetInvoiceByInvoiceID(id);
            Assert.Same(client, saved.Client);
            Assert.Equal("Lyon", saved.BillingCity);
            InvoiceListing line = Assert.Single(saved.ListingLinks);
            Assert.Equal(3, line.ListingCount);
            Assert.Equal(10, line.ListingPrice);
            Assert.Equal(30, saved.BookTotal);
            Assert.Equal(28, saved.SubTotal);
            Assert.Equal(3.2, (double)saved.Tax1Amount, 2);
            Assert.Equal(35.2, saved.InvoiceTotal, 2);
            // Stock 5 minus the 3 sold on the line.
            Assert.Equal(2, listing.Quantity);
        }

        [Fact]
        public void InvoiceStartedBySaveAndNewTakesItsTaxBoxesFromTheSetting()
        {
            app.Model.Settings.SetDoubleSetting("taxes.tax1.amount", 0.1);
            app.Model.Settings.SetDoubleSetting("taxes.tax2.amount", 0.05);
            // The flag is turned off again in the finally block, so later tests do not inherit it
            // even when this one fails.
            app.Model.Settings.SetBoolSetting("taxes.showtaxoninvoice", true);
            Invoice invoice = NewInvoice(NewListing(5, 1));
            Listing listing = NewListing(20, 2);
            string id = NewId();
            try
            {
                OnNextForm<InvoicesEditForm>(f =>
                {
                    // Save and New is pressed on the existing invoice, and the fields below then
                    // fill the fresh invoice it starts.
                    Click(f, "menuSaveAndNewBtn");
                    Field<HBEditControl>(f, "invoiceIdEdit").EditValue = id;
                    Field<HBEditControl>(f, "clientLookupEdit").EditValue = NewClient("Lyon");
                    AddLine(f, listing);
                    Save(f);
                    f.Close();
                });
                // Selects the existing invoice so that Edit opens it.
                Panel(invoice).EditItemClicked();
            }
            finally
            {
                app.Model.Settings.SetBoolSetting("taxes.showtaxoninvoice", false);
            }
            Invoice saved = app.Model.Invoices.GetInvoiceByInvoiceID(id);
            // The new line costs 20: tax 1 is 20 × 0.1 = 2, tax 2 is 20 × 0.05 = 1, and the total
            // is 20 + 2 + 1 = 23.
            Assert.Equal(2.0, (double)saved.Tax1Amount, 2);
            Assert.Equal(1.0, (double)saved.Tax2Amount, 2);
            Assert.Equal(23.0, saved.InvoiceTotal, 2);
        }

        [Fact]
        public void TabFromTheShippingCountryGoesIntoTheLineItemGridAndOnToItsAddButton()
        {
            Control[] walked = null, expected = null;
            OnNextForm<InvoicesEditForm>(f =>
            {
                Field<Control>(f, "shipToCountryDropDown").Focus();
                // The expected targets are the inner controls of the grid and of the Add button,
                // read while the form exists.
                expected = new[] { Field<Control>(f, "gridControl1").Controls[0], Field<Control>(f, "addInvoiceItemBtn").Controls[0] };
                walked = new Control[2];
                for (int i = 0; i < 2; i++)
                {
                    // As Mono hands a key to the focused control: its preprocessing, then its window procedure if left unprocessed.
                    Control focused = AllControls(f).First(x => x.Focused);
                    // 0x100 is the Win32 WM_KEYDOWN message, carrying Tab, addressed to the
                    // focused control's window handle.
                    Message key = Message.Create(focused.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
                    if (focused.PreProcessControlMessage(ref key) != PreProcessControlState.MessageProcessed)
                        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { key });
                    // Records whichever control holds focus after each Tab.
                    walked[i] = AllControls(f).First(x => x.Focused);
                }
                f.Close();
            });
            main.InvoicesTabPanel.AddNewItemClicked();
            Assert.Equal(expected, walked);
        }

        [Fact]
        public void DeletedInvoiceIsRemoved()
        {
            Invoice invoice = NewInvoice(NewListing(5, 1));
            string id = invoice.InvoiceId;
            // The timer answers the delete confirmation with Yes.
            Panel(invoice).DeleteItemClicked();
            Assert.True(invoice.IsDeleted);
            // Once deleted, the invoice can no longer be found by its id.
            Assert.Null(app.Model.Invoices.GetInvoiceByInvoiceID(id));
        }

        [Fact]
        public void ClonedInvoiceIsSavedUnderItsNewId()
        {
            Invoice invoice = NewInvoice(NewListing(7, 2));
            invoice.Client = NewClient("Rennes");
            invoice.BillingCity = "Rennes";
            // The totals, discount and shipping are set here so the test can see which fields the
            // clone takes and which it recomputes.
            invoice.BookTotal = invoice.SubTotal = invoice.InvoiceTotal = 7;
            invoice.DiscountAmt = invoice.ShippingAmt = 5;
            invoice.Save();
            string id = NewId();
            OnNextForm<InvoicesEditForm>(f =>
            {
                Field<HBEditControl>(f, "invoiceIdEdit").EditValue = id;
                Save(f);
                f.Close();
            });
            // Clone opens the edit form on a copy, which the callback above gives a new id and
            // saves.
            Panel(invoice).CloneItemClicked();
            Invoice clone = app.Model.Invoices.GetInvoiceByInvoiceID(id);
            Assert.NotNull(clone);
            Assert.NotSame(invoice, clone);
            Assert.Same(invoice.Client, clone.Client);
            Assert.Equal("Rennes", clone.BillingCity);
            // The clone takes the invoice's fields; its item lines are not copied, nor the totals made
            // from them: the copied discount is held to the clone's book total of 0.
            Assert.Empty(clone.ListingLinks);
            Assert.Equal(0, clone.DiscountAmt);
            Assert.Equal(0, clone.SubTotal);
            // Subtotal 0 plus shipping 5 gives 5.
            Assert.Equal(5, clone.InvoiceTotal);
            // The source invoice is still stored under its own id.
            Assert.NotNull(app.Model.Invoices.GetInvoiceByInvoiceID(invoice.InvoiceId));
        }

        [Fact]
        public void EditedInvoiceKeepsItsChangedClientAndLines()
        {
            Listing removed = NewListing(4, 5);
            Listing kept = NewListing(6, 5);
            Invoice invoice = NewInvoice(removed);
            invoice.Client = NewClient("Rennes");
            invoice.Save();
            // A second line, for the kept listing, is added directly with count 1 and price 6.
            new InvoiceListing(app.Model.CommonSession) { Invoice = invoice, Listing = kept, ListingCount = 1, ListingPrice = 6 }.Save();
            Client client = NewClient("Nantes");
            OnNextForm<InvoicesEditForm>(f =>
            {
                Call(f, "OnClearClientClicked");
                Field<HBEditControl>(f, "clientLookupEdit").EditValue = client;
                BindingSource lines = Field<BindingSource>(f, "bindingSource1");
                // Moves the line cursor to the wrapper for the listing to drop; the remove handler
                // then acts on the current line.
                lines.Position = lines.Cast<InvoiceItemWrap>().ToList().FindIndex(w => w.BookID == removed.InventoryId);
                Call(f, "OnRemoveInvoiceItemsClicked");
                // Only the kept listing's line remains, at position 0, and the edit dialog below
                // opens on it.
                lines.Position = 0;
                OnNextForm<InvoiceItemEditForm>(d =>
                {
                    ((NumericUpDown)d.Controls.Find("quantityEdit", true)[0]).Value = 3;
                    ((Button)d.Controls.Find("okButton", true)[0]).PerformClick();
                });
                Call(f, "OnEditInvoiceItemClicked");
                Save(f);
                f.Close();
            });
            Panel(invoice).EditItemClicked();

            // Re-reads the lines from storage rather than trusting the cached collection.
            invoice.ListingLinks.Reload();
            Assert.Same(client, invoice.Client);
            Assert.Equal("Nantes", invoice.BillingCity);
            InvoiceListing line = Assert.Single(invoice.ListingLinks);
            Assert.Same(kept, line.Listing);
            Assert.Equal(3, line.ListingCount);
            // 3 × 6 = 18, with no discount, shipping or tax.
            Assert.Equal(18, invoice.BookTotal);
            Assert.Equal(18, invoice.InvoiceTotal, 2);
            // Stock follows the line's change of quantity (1 to 3).
            Assert.Equal(3, kept.Quantity);
        }

        [Fact]
        public void EditThatCannotBeSavedIsDiscardedOnClose()
        {
            Invoice invoice = NewInvoice(NewListing(4, 5));
            Client client = NewClient("Rennes");
            invoice.Client = client;
            invoice.Save();
            OnNextForm<InvoicesEditForm>(f =>
            {
                // The client is required: the save is refused, and closing asks whether to discard (Yes).
                Call(f, "OnClearClientClicked");
                Save(f);
                f.Close();
            });
            Panel(invoice).EditItemClicked();
            // The discarded edit leaves the stored client unchanged.
            Assert.Same(client, invoice.Client);
        }

        [Fact]
        public void PrintedInvoiceShowsEachLineOnceWithItsEdits()
        {
            Listing listing = NewListing(4, 5);
            Invoice invoice = NewInvoice(listing);
            invoice.Client = NewClient("Rennes");
            invoice.Save();
            string[] report = null;
            OnNextForm<InvoicesEditForm>(f =>
            {
                OnNextForm<InvoiceItemEditForm>(d =>
                {
                    ((NumericUpDown)d.Controls.Find("quantityEdit", true)[0]).Value = 2;
                    ((Button)d.Controls.Find("okButton", true)[0]).PerformClick();
                });
                Call(f, "OnEditInvoiceItemClicked");
                // The preview is a plain window titled by the report's name.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form preview = Application.OpenForms.Cast<Form>().FirstOrDefault(p => p.Visible && p.Text == "InvoiceReport");
                    if (preview == null) return;
                    timer.Dispose();
                    report = preview.Controls.OfType<TextBox>().Single().Lines;
                    preview.Close();
                };
                timer.Start();
                // Printing is invoked through BaseEditForm's handler while the line edit is still
                // unsaved.
                typeof(BaseEditForm).GetMethod("OnPrintMenuBtnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
                // Closing asks whether to save the changed line (Yes).
                f.Close();
            });
            Panel(invoice).EditItemClicked();

            // Exactly one report line mentions the listing, so the line is not printed twice.
            string row = Assert.Single(report, l => l.Contains(listing.InventoryId));
            Assert.Contains(" 2 ", row);
            invoice.ListingLinks.Reload();
            // The close prompt was answered Yes, so the edited count of 2 was stored.
            Assert.Equal(2, Assert.Single(invoice.ListingLinks).ListingCount);
        }

        [Fact]
        public void TaxIsAddedOnTopOrTakenFromInsideThePrice()
        {
            // Added on top: (90 + 10) × 0.05 = 5. Taken from inside: the 105 charged holds 105 −
            // 105 / 1.05 = 5 of tax.
            Assert.Equal(5, TaxUtil.CalculateTaxAmount(90, 10, 0.05, false), 2);
            Assert.Equal(5, TaxUtil.CalculateTaxAmount(95, 10, 0.05, true), 2);
            // The InvoiceTotal formula is fetched by name from the application's assembly and
            // given a plain dictionary of field values.
            Type calc = typeof(HomeBaseApp).Assembly.GetType("HomeBase.DataModel.FieldCalculations.InvoiceCalculations");
            var total = (HomeBase.DataModel.FieldCalculations.CalculationDelegate)calc.GetMethod("GetCalculationDelegateForField").Invoke(null, new object[] { "InvoiceTotal" });
            var fields = new System.Collections.Generic.Dictionary<string, object> { { "SubTotal", 45.0 }, { "ShippingAmt", 4.0 }, { "TaxTotal", 3.0 }, { "PriceIncludesTaxFlag", false } };
            // Tax added on top: 45 + 4 + 3 = 52. When prices already include tax, tax is not added
            // again: 45 + 4 = 49.
            Assert.Equal(52.0, total(fields));
            fields["PriceIncludesTaxFlag"] = true;
            Assert.Equal(49.0, total(fields));
        }
    }
}
