/*
 * Drives the Listings tab of a shown main window through its panel, grid menu and edit form, then
 * checks the stored listings. A single static timer answers every visible message box and records
 * its caption. Tests steer which button is pressed by changing Answer around one step and setting
 * it back to Yes. Helpers bring the tab to the front and reload its grid, select rows by record,
 * and open the row menu and click an entry by caption. Expected captions come from resource
 * properties read by reflection. Listings are created through app.Model with unique ids. Some
 * tests check a stored value through a query or a separate session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;
using HomeBase.UI.Listings;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Shell;
using HomeBase.DataModel;
using DevExpress.Utils.Menu;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static HomeBase.Tests.FormHelpers;

namespace HomeBase.Tests
{
    [Collection("App")]
    public class RecordsTests : IDisposable
    {
        private readonly AppFixture app;
        /// <summary>
        /// Static, so the window is shown by the first instance and reused by later ones.
        /// </summary>
        private static MainForm main;

        public RecordsTests(AppFixture app)
        {
            this.app = app;
            // As HomeBaseApp.Main does: the UI language picks the default listing language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            // Later instances skip showing and reuse the stored window.
            if (main == null) main = ShowMainWindow(app);
            // Other test classes set up main windows of their own; these tests drive this shown one.
            HomeBaseApp.MainApplicationWindow = main;
            AnswerMessageBoxes();
        }

        /// <summary>Captions of the message boxes shown so far; each is answered with Answer.</summary>
        private static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Compared with button captions through ToString, so Yes, No and OK must match the English
        /// captions. Tests that change it set it back to Yes afterwards.
        /// </summary>
        private static DialogResult Answer = DialogResult.Yes;
        private static Timer messageTimer;

        private static void AnswerMessageBoxes()
        {
            // One timer at a time: later constructors reuse it until Dispose clears the field.
            if (messageTimer != null) return;
            messageTimer = new Timer { Interval = 50 };
            messageTimer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // Captions pile up across tests and are never cleared, so tests compare Count
                // before and after a step or read the last entry.
                Messages.Add(box.Text);
                // Falls back to the first button when no caption matches Answer.
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == Answer.ToString())
                    ?? box.Controls.OfType<Button>().First();
                button.PerformClick();
            };
            messageTimer.Start();
        }

        /// <summary>Stops answering message boxes, so that other test classes answer their own.</summary>
        public void Dispose()
        {
            messageTimer.Dispose();
            // Clearing the field lets the next constructor start a new timer.
            messageTimer = null;
        }

        private static string Res(string name, string file = "UserInterface")
        {
            // Reads the static non-public property of that name from the application's resource
            // class, so the expected text follows the current UI culture. It throws if the type or
            // property is missing.
            return (string)typeof(HomeBaseApp).Assembly.GetType("HomeBase.ResourceFiles." + file)
                .GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private static string NewId()
        {
            // "R" and nine hex digits of a new GUID, so ids never repeat between runs.
            return "R" + Guid.NewGuid().ToString("N").Substring(0, 9);
        }

        private Listing NewListing(string title, double price)
        {
            using (HBTransaction tx = app.Model.Listings.StartTransaction())
            {
                Listing listing = app.Model.Listings.CreateNew();
                listing.InventoryId = NewId();
                listing.PrimaryName = title;
                listing.Price = price;
                // Every listing starts with a stock of 2, which the sold-out and mark-as-sold
                // tests rely on.
                listing.Quantity = 2;
                listing.Save();
                tx.Commit();
                return listing;
            }
        }

        /// <summary>Brings the main window's tab of the panel to the front, reloading its grid.</summary>
        private static T ShowPanel<T>(T panel) where T : Control
        {
            // Climbs from the panel to its enclosing tab page; the loop assumes the panel sits on
            // one.
            Control page = panel.Parent;
            while (!(page is DevExpress.XtraTab.XtraTabPage)) page = page.Parent;
            ((DevExpress.XtraTab.XtraTabControl)page.Parent).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)page;
            // The tab switch is processed before the grid reloads, and the reload's messages are
            // processed before rows are read.
            Application.DoEvents();
            Grid(panel).ReloadAll();
            Application.DoEvents();
            return panel;
        }

        private static ResultsGrid Grid(Control panel)
        {
            return (ResultsGrid)panel.Controls.Find("resultsGrid1", true)[0];
        }

        /// <summary>Selects the rows of the given records in the panel's grid, as a user's clicks do.</summary>
        private static void Select(Control panel, params XPObject[] items)
        {
            // Rows are matched by reference on the "This" column; First throws if a record is not
            // in the grid.
            GridView view = Grid(panel).MainGridView;
            int[] rows = items.Select(item => Enumerable.Range(0, view.RowCount).First(r => view.GetRowCellValue(r, "This") == item)).ToArray();
            // Needs at least one item, since rows[0] fails on an empty array; the first item also
            // becomes the focused row.
            view.FocusedRowHandle = rows[0];
            view.ClearSelection();
            foreach (int row in rows)
            {
                view.SelectRow(row);
            }
        }

        /// <summary>Opens the grid's row menu and clicks the entry with the given caption.</summary>
        private static void ClickGridMenu(Control panel, string caption)
        {
            ResultsGrid grid = Grid(panel);
            // Builds the arguments of a row menu by hand, so the grid's own menu handler fills it
            // as on a right-click.
            GridMenuEventArgs args = new GridMenuEventArgs(GridMenuType.Row, new GridViewMenu(grid.MainGridView));
            typeof(ResultsGrid).GetMethod("OnShowGridMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { grid.MainGridView, args });
            // Clicks the entry whose caption matches; First throws when there is none.
            args.Menu.Items.Cast<DXMenuItem>().First(i => i.Caption == caption).OnClick();
        }

        [Fact]
        public void BrowseAndSearchListingsTab()
        {
            string title = "Browse " + NewId();
            Listing listing = NewListing(title, 5);
            // A time with seconds, used below to show that the range filter does not drop them.
            listing.BelravelTrackUpdated = new DateTime(2020, 5, 1, 10, 30, 20);
            listing.Save();
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            GridView view = Grid(panel).MainGridView;
            Assert.Contains(listing, Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellValue(r, "This")));

            DevExpress.XtraEditors.TextEdit titleFilter = (DevExpress.XtraEditors.TextEdit)panel.Controls.Find("PrimaryNameFilter", true)[0];
            titleFilter.EditValue = title;
            // The title carries a unique id, so exactly one row passes the filter.
            Assert.Equal(1, view.RowCount);
            // A date range's bounds keep their seconds.
            DateMinMaxEdit updated = (DateMinMaxEdit)panel.Controls.Find("BelravelTrackUpdatedFilter", true)[0];
            // Upper bound 10:30:45 keeps the listing stamped 10:30:20. Cut to whole minutes, the
            // bound would be 10:30 and the row would be filtered out.
            updated.MaxValue = new DateTime(2020, 5, 1, 10, 30, 45);
            Assert.Equal(1, view.RowCount);
            updated.ClearMinMax();
            // The quantity status is picked from its statuses; the listing has stock, so it is not sold out.
            ListingStatusDropDownEdit status = (ListingStatusDropDownEdit)panel.Controls.Find("QuantityStatusFilter", true)[0];
            status.EditValue = Res("Listings_SoldOut");
            // Stock is 2, so the listing is for sale and not sold out.
            Assert.Equal(0, view.RowCount);
            status.EditValue = Res("Listings_ForSale");
            Assert.Equal(1, view.RowCount);
            // Filters are cleared so later tests see every row.
            status.EditValue = null;
            titleFilter.EditValue = null;
            view.ActiveFilterCriteria = null;
        }

        [Fact]
        public void AddListingFromPanelSavesIt()
        {
                        ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            // A new listing left untouched has nothing to save and closes without asking.
            int asked = Messages.Count;
            bool saveEnabled = true;
            OnNextForm<ListingsEditForm>(f =>
            {
                saveEnabled = f.Controls.Find("btnSave", true).Single().Enabled;
                f.Close();
            });
            panel.AddNewItemClicked();
            Assert.False(saveEnabled);
            Assert.Equal(asked, Messages.Count);

            string id = NewId();
            OnNextForm<ListingsEditForm>(f =>
            {
                SetField(f, "InventoryId", id);
                SetField(f, "PrimaryName", "Records test title");
                // Saved through the form's own Save button rather than a handler call.
                Click(f, "menuSaveBtn");
                f.Close();
            });
            panel.AddNewItemClicked();
            Listing saved = app.Model.Listings.GetListingByInventoryID(id);
            Assert.Equal("Records test title", saved.PrimaryName);
        }

        [Fact]
        public void ListingFormOpensInItsFirstBoxAndTabGoesFromBoxToBoxPastUnderlinedWords()
        {
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            // ContainerControl's ProcessTabKey is called by reflection to move focus as a Tab or
            // Shift+Tab would.
            MethodInfo processTab = typeof(ContainerControl).GetMethod("ProcessTabKey", BindingFlags.NonPublic | BindingFlags.Instance);
            List<Control> expected = null, walked = new List<Control>();
            OnNextForm<ListingsEditForm>(f =>
            {
                // Maps a field name to the first TextBox inside that field's editor.
                Func<string, Control> box = field => AllControls(f.Controls.Find(field, true)[0]).OfType<TextBox>().First();
                // Records where focus lands when the form opens, as the first expected entry.
                walked.Add(AllControls(f).First(x => x.Focused));
                // Misspelt words, each underlined inside its box.
                SetField(f, "PrimaryName", "Jhon Smiht");
                SetField(f, "PrimaryCreator", "Jhon");
                // From Title on to ISBN, back to Title, then on past the read-only Item id to Publisher year.
                expected = new[] { "PrimaryNameEdit", "PrimaryCreatorEdit", "PrimaryIdentEdit", "PrimaryCreatorEdit", "PrimaryNameEdit", "PrimaryCreatorEdit", "PrimaryIdentEdit", "MfgYearEdit" }.Select(box).ToList();
                // True moves forward and false backward, giving seven moves after the starting
                // box.
                foreach (bool forward in new[] { true, true, false, false, true, true, true })
                {
                    // As Mono passes a Tab on: to the containers around the focused control, innermost first.
                    for (Control c = AllControls(f).First(x => x.Focused); !(c is ContainerControl && (bool)processTab.Invoke(c, new object[] { forward })); c = c.Parent) { }
                    walked.Add(AllControls(f).First(x => x.Focused));
                }
                // The prompt on closing is answered No, then Yes is restored for later boxes.
                Answer = DialogResult.No;
                f.Close();
                Answer = DialogResult.Yes;
            });
            panel.AddNewItemClicked();
            Assert.Equal(expected, walked);
        }

        [Fact]
        public void AddedCategoriesShowUnderAssociatedItemsAtOnce()
        {
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            // TreeView's click handler is called by reflection to select a node as a left click
            // would.
            MethodInfo click = typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            List<string> picked = null, shown = null, back = null;
            OnNextForm<ListingsEditForm>(f =>
            {
                // Picks the editor whose list type is a category list.
                LookupListItemCollectionEditor editor = AllControls(f).OfType<LookupListItemCollectionEditor>().First(e => HomeBase.DomainModel.LookupListService.IsCategoryListType(e.ListType));
                TreeView source = Field<TreeView>(Field<LookupListTreeControl>(editor, "treeListSource"), "tree");
                DevExpress.XtraTreeList.TreeList associated = Field<DevExpress.XtraTreeList.TreeList>(editor, "treeListAssociated");
                Func<List<string>> associatedShown = () => AllControls(associated).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                picked = new List<string>();
                for (int i = 0; i < 2; i++)
                {
                    // Takes the first leaf each time. The assertions expect an added node to move
                    // out of the source tree, so the second pass picks a different category.
                    TreeNode node = source.Nodes.Cast<TreeNode>().First(n => ((LookupListItem)n.Tag).IsLeaf);
                    picked.Add(node.Text);
                    // Selecting the node first lets the Add button act on it.
                    click.Invoke(source, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                    Field<DevExpress.XtraEditors.SimpleButton>(editor, "btnAdd").PerformClick();
                }
                // Read right after adding, with no save, to show that the associated list updates
                // at once.
                shown = associatedShown();
                associated.FocusedNode = associated.Nodes[0];
                Field<DevExpress.XtraEditors.SimpleButton>(editor, "btnRemove").PerformClick();
                // After removing the first associated node, the other remains on the associated
                // side and the removed one is found in the source tree again.
                back = new List<string> { associatedShown().Single(), source.Nodes.Cast<TreeNode>().Select(n => n.Text).First(t => t == picked[0]) };
                Answer = DialogResult.No;
                f.Close();
                Answer = DialogResult.Yes;
            });
            panel.AddNewItemClicked();
            Assert.Equal(picked, shown);
            // The remaining category is picked[1], and picked[0] has returned to the source.
            Assert.Equal(new List<string> { picked[1], picked[0] }, back);
        }

        [Fact]
        public void CloneListingCopiesFields()
        {
            Listing a = NewListing("Clone source " + NewId(), 7);
                        ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            string id = NewId();
            OnNextForm<ListingsEditForm>(f =>
            {
                SetField(f, "InventoryId", id);
                Click(f, "menuSaveBtn");
                f.Close();
            });
            // Clone opens the form on a copy, which the callback gives a new id and saves.
            panel.CloneItemClicked();
            Listing clone = app.Model.Listings.GetListingByInventoryID(id);
            Assert.Equal(a.PrimaryName, clone.PrimaryName);
            Assert.Equal(7, clone.Price);
        }

        [Fact]
        public void DeleteListingAfterConfirm()
        {
            Listing a = NewListing("Delete me", 1);
            string id = a.InventoryId;
                        ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            // The delete confirmation is answered OK, then Yes is restored.
            Answer = DialogResult.OK;
            panel.DeleteItemClicked();
            Answer = DialogResult.Yes;
            // Either a hard or a logical delete is accepted.
            Assert.True(a.IsDeleted || a.LogicalDelete);
        }

        [Fact]
        public void PricePartnerRaisesSelectedPricesByPercent()
        {
            Listing a = NewListing("PP A", 10), b = NewListing("PP B", 20);
                        ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a, b);
            OnNextForm<PricePartner>(f =>
            {
                ((NumericUpDown)f.Controls.Find("amountEdit", true)[0]).Value = 10;
                ((Button)f.Controls.Find("applyButton", true)[0]).PerformClick();
            });
            // Raising both prices by 10%: 10 becomes 11 and 20 becomes 22.
            panel.EditListingWithPricePartnerClicked();
            Assert.Equal(11, a.Price, 2);
            Assert.Equal(22, b.Price, 2);
        }

        [Fact]
        public void MarkAsSoldSetsQuantityZero()
        {
            Listing a = NewListing("Sold A", 3);
                        ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            // The menu caption comes from resources; the listing's stock of 2 becomes 0.
            ClickGridMenu(panel, Res("ItemGrid_Menu_MarkAsSold"));
            Assert.Equal(0, a.Quantity);
        }

        [Fact]
        public void ListingFormRefusesEmptyOrDuplicateIdAndQueriesBadIsbn()
        {
            string existing = NewListing("Existing", 1).InventoryId;
            string id = NewId();
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            List<string> shown = new List<string>();
            OnNextForm<ListingsEditForm>(f =>
            {
                // Answer is No for every box raised while this form is open.
                Answer = DialogResult.No;
                SetField(f, "PrimaryName", "Validation");
                foreach (string value in new[] { "", existing })
                {
                    SetField(f, "InventoryId", value);
                    Click(f, "menuSaveBtn");
                    // Read straight after the click, so the box must have been recorded before
                    // Click returned.
                    shown.Add(Messages.Last());
                }
                SetField(f, "InventoryId", id);
                // An id that is new and valid, with an ISBN of "12345", gets past the id checks
                // and raises the upload query.
                SetField(f, "PrimaryIdent", "12345");
                Click(f, "menuSaveBtn");
                shown.Add(Messages.Last());
                f.Close();
                Answer = DialogResult.Yes;
            });
            panel.AddNewItemClicked();
            Assert.Equal(new[] { Res("ValidationFailed_CantSave_Title"), Res("ValidationFailed_CantSave_Title"), Res("EditForm_MissingRequiredFieldsForUpload") }, shown);
        }

        [Fact]
        public void QuickExportWritesEachFileType()
        {
            Listing a = NewListing("Export " + NewId(), 4);
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            // A new folder under the fixture's data folder for each run, so earlier files cannot
            // satisfy the reads.
            string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(app.DataFolder, "qx" + NewId())).FullName;
            string[] names = { "x.html", "x.tab", "x.pipe", "x.csv", "x.xls" };
            for (int i = 0; i < names.Length; i++)
            {
                // File type settings 1 to 5 are paired with names[0] to names[4]; the setting is
                // left at 5 afterwards.
                app.Model.Settings.SetIntSetting("quickexport.filetype", i + 1);
                string file = System.IO.Path.Combine(folder, names[i]);
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Waits for the save dialog, types the path into its editable combo box and
                    // presses Save; the timer is disposed on first sight.
                    Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                    if (d == null) return;
                    timer.Dispose();
                    AllControls(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    AllControls(d).OfType<Button>().First(x => x.Text.Replace("&", "") == "Save").PerformClick();
                };
                timer.Start();
                ClickGridMenu(panel, Res("ItemGrid_Menu_QuickExport", "DisplayMessages"));
                string text = System.IO.File.ReadAllText(file);
                Assert.Contains(a.PrimaryName, text);
            }
            // The HTML export holds table cells, and the pipe export holds the title between
            // pipes.
            Assert.Contains("<td", System.IO.File.ReadAllText(System.IO.Path.Combine(folder, names[0])), StringComparison.OrdinalIgnoreCase);
            Assert.Contains("|" + a.PrimaryName + "|", System.IO.File.ReadAllText(System.IO.Path.Combine(folder, names[2])));
        }

        private static object Shown(Control form, string field)
        {
            // Each field's editor control is named after the field, with "Edit" appended.
            return ((HBEditControl)form.Controls.Find(field + "Edit", true)[0]).EditValue;
        }

        /// <summary>Clicks the caption of a field, which pins or unpins it (sticky).</summary>
        private static void ClickStickyLabel(Control form, string field)
        {
            // The label is found inside the field's editor, and Control.OnClick is called on it as
            // a click would.
            StickyLabel label = AllControls(form.Controls.Find(field + "Edit", true)[0]).OfType<StickyLabel>().First();
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { EventArgs.Empty });
        }

        private List<Listing> Titled(string title)
        {
            // Exact title match in the common session, skipping rows flagged IsDeleted.
            return new XPCollection<Listing>(app.Model.CommonSession, new DevExpress.Data.Filtering.BinaryOperator("PrimaryName", title)).Where(l => !l.IsDeleted).ToList();
        }

        [Fact]
        public void ListingFormSaveAndNewKeepsOnlyStickyFields()
        {
            string title = "SaveNew " + NewId(), author = "Pinned " + NewId();
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            object[] next = null;
            OnNextForm<ListingsEditForm>(f =>
            {
                // Pins the creator field before any value is typed.
                ClickStickyLabel(f, "PrimaryCreator");
                SetField(f, "PrimaryName", title + "1");
                SetField(f, "PrimaryCreator", author);
                SetField(f, "Price", 5.0);
                object firstId = Shown(f, "InventoryId");
                Click(f, "menuSaveAndNewBtn");
                // Captured right after Save and New: title, creator, price, the first id and the
                // new id.
                next = new[] { Shown(f, "PrimaryName"), Shown(f, "PrimaryCreator"), Shown(f, "Price"), firstId, Shown(f, "InventoryId") };
                SetField(f, "PrimaryName", title + "2");
                Click(f, "menuSaveBtn");
                // Unpins the field again, so the stored sticky setting is off for later tests.
                ClickStickyLabel(f, "PrimaryCreator");
                f.Close();
            });
            panel.AddNewItemClicked();
            // Only the pinned creator carries over: the title is blank and the price is 0.
            Assert.True(string.IsNullOrEmpty(Convert.ToString(next[0])));
            Assert.Equal(author, next[1]);
            Assert.Equal(0, Convert.ToDouble(next[2]));
            Assert.NotEqual(next[3], next[4]);
            Listing first = Titled(title + "1").Single(), second = Titled(title + "2").Single();
            Assert.Equal(5, first.Price);
            Assert.Equal(author, second.PrimaryCreator);
            Assert.Equal(next[4], second.InventoryId);
            // A missing setting counts as false.
            Assert.False(app.Model.Settings.GetBoolSetting(DomainModel.SettingsService.MakeStickyListingSetting("PrimaryCreator")) ?? false);
        }

        [Fact]
        public void ListingFormSaveAndCloneSavesAndCopiesUnderNextId()
        {
            Listing a = NewListing("SaveClone " + NewId(), 7);
            // The id expected for the copy, read before the form changes anything.
            string nextId = app.Model.Listings.GetNextAvailableAutoIncVendorID();
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            object[] copy = null;
            OnNextForm<ListingsEditForm>(f =>
            {
                SetField(f, "Price", 9.0);
                // Saves the edited price on the source, then shows a copy under the next id.
                Click(f, "menuSaveAndCloneBtn");
                copy = new[] { Shown(f, "InventoryId"), Shown(f, "PrimaryName"), Shown(f, "Price") };
                Click(f, "menuSaveBtn");
                f.Close();
            });
            panel.EditItemClicked();
            Assert.Equal(nextId, copy[0]);
            Assert.Equal(a.PrimaryName, copy[1]);
            Assert.Equal(9, Convert.ToDouble(copy[2]));
            Assert.Equal(9, a.Price);
            Listing clone = app.Model.Listings.GetListingByInventoryID(nextId);
            Assert.Equal(a.PrimaryName, clone.PrimaryName);
            Assert.Equal(9, clone.Price);
            // Taking that id moves the next available one on.
            Assert.NotEqual(nextId, app.Model.Listings.GetNextAvailableAutoIncVendorID());
        }

        [Fact]
        public void ListingFormRevertBringsBackStoredValues()
        {
            string title = "Revert " + NewId();
            Listing a = NewListing(title, 4);
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            object[] shown = null;
            OnNextForm<ListingsEditForm>(f =>
            {
                SetField(f, "PrimaryName", "Changed");
                SetField(f, "Price", 40.0);
                // Revert puts back the values last stored, discarding the typed ones.
                Click(f, "menuRevertChangesBtn");
                shown = new[] { Shown(f, "PrimaryName"), Shown(f, "Price") };
                f.Close();
            });
            panel.EditItemClicked();
            Assert.Equal(title, shown[0]);
            Assert.Equal(4, Convert.ToDouble(shown[1]));
            Assert.Equal(title, a.PrimaryName);
            Assert.Equal(4, a.Price);
        }

        [Fact]
        public void ListingFormDeleteRemovesTheListing()
        {
            Listing a = NewListing("Form delete " + NewId(), 2), b = NewListing("Kept " + NewId(), 2);
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            OnNextForm<ListingsEditForm>(f =>
            {
                Click(f, "menuDeleteBtn");
                // Deleting may already have closed the form, so it is closed only if still
                // visible.
                if (f.Visible) f.Close();
            });
            panel.EditItemClicked();
            Assert.True(a.IsDeleted || a.LogicalDelete);
            Assert.False(b.IsDeleted || b.LogicalDelete);
        }

        [Fact]
        public void ListingFormDeleteAfterSaveAndNewRemovesTheNewListing()
        {
            Listing a = NewListing("Opened " + NewId(), 2);
            string title = "Saved new " + NewId();
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a);
            // The grid is filtered to the opened listing, so the new one is not among its rows.
            DevExpress.XtraEditors.TextEdit titleFilter = (DevExpress.XtraEditors.TextEdit)panel.Controls.Find("PrimaryNameFilter", true)[0];
            // Keeps only the opened listing in the grid while the form is open.
            titleFilter.EditValue = a.PrimaryName;
            Listing saved = null;
            OnNextForm<ListingsEditForm>(f =>
            {
                Click(f, "menuSaveAndNewBtn");
                SetField(f, "PrimaryName", title);
                Click(f, "menuSaveBtn");
                // The listing saved from the new form is found by its unique title.
                saved = Titled(title).Single();
                Click(f, "menuDeleteBtn");
                if (f.Visible) f.Close();
            });
            panel.EditItemClicked();
            // Filters are cleared so later tests see every row.
            titleFilter.EditValue = null;
            Grid(panel).MainGridView.ActiveFilterCriteria = null;
            Assert.True(saved.IsDeleted || saved.LogicalDelete);
            Assert.False(a.IsDeleted || a.LogicalDelete);
        }

        [Fact]
        public void ListingsMultiEditSetsPublisherOnEverySelected()
        {
            Listing a = NewListing("Multi A", 5), b = NewListing("Multi B", 7);
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            Select(panel, a, b);
            string publisher = "Press " + NewId();
            OnNextForm<ListingsEditForm>(f =>
            {
                // Registered before saving, so the multi-edit confirmation that saving raises is
                // answered OK.
                OnNextForm<DetailMultiEditConfirm>(c => ((Button)c.Controls.Find("okButton", true)[0]).PerformClick());
                SetField(f, "MfgName", publisher);
                Click(f, "menuSaveBtn");
                f.Close();
            });
            panel.EditItemClicked();

            // Read back from the file through a session of its own.
            using (Session fresh = DbManager.CreateSession(false, false))
            {
                Listing[] saved = { (Listing)fresh.GetObjectByKey(typeof(Listing), a.Oid), (Listing)fresh.GetObjectByKey(typeof(Listing), b.Oid) };
                Assert.Equal(new[] { publisher, publisher }, saved.Select(l => l.MfgName));
                Assert.Equal(new[] { "Multi A", "Multi B" }, saved.Select(l => l.PrimaryName));
                // Only the publisher changed; each listing keeps its own title and price.
                Assert.Equal(new[] { 5.0, 7.0 }, saved.Select(l => (double)l.Price));
            }
        }

        [Fact]
        public void ListingTitleIsSpellCheckedAsYouType()
        {
            ListingsTabPanel panel = ShowPanel(HomeBaseApp.MainApplicationWindow.ListingsTabPanel);
            object[] seen = null;
            OnNextForm<ListingsEditForm>(f =>
            {
                TextBox box = AllControls(f.Controls.Find("PrimaryNameEdit", true)[0]).OfType<TextBox>().First();
                // Joins the texts of the underline controls that the box holds, one per flagged
                // word.
                Func<string> marked = () => string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                Action<string, string> pick = (word, caption) =>
                {
                    // Puts the caret one character inside the word, so the menu offers choices for
                    // that word.
                    box.SelectionStart = box.Text.IndexOf(word) + 1;
                    // Raising Popup by reflection fills the context menu for the word at the
                    // caret.
                    typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.ContextMenu, new object[] { EventArgs.Empty });
                    box.ContextMenu.MenuItems.Cast<MenuItem>().First(i => i.Text == caption).PerformClick();
                };
                SetField(f, "PrimaryName", "A Clasic Novell for sale");
                string first = marked();
                pick("Clasic", "Classic");
                string afterPick = marked();
                pick("Novell", "Add to dictionary");
                seen = new object[] { first, afterPick, Shown(f, "PrimaryName"), marked() };
                f.Close();
            });
            panel.AddNewItemClicked();
            // Both words are flagged at first. Picking "Classic" fixes the title and leaves
            // "Novell" flagged. Adding "Novell" to the dictionary clears the last mark.
            Assert.Equal(new object[] { "Clasic Novell", "Novell", "A Classic Novell for sale", "" }, seen);
            // The added word is written to the custom English dictionary in the data folder.
            Assert.Contains("Novell", System.IO.File.ReadAllLines(System.IO.Path.Combine(app.DataFolder, "dictionaries", "custom_en-US.dic")));
        }
    }
}
