/*
 * Exercises catalogs and lookup lists end to end by building the program's real forms and panels.
 * Each test reaches controls by name, or private fields through reflection, then sets values and
 * clicks buttons. It checks both what the screen shows and what the data model behind AppFixture
 * stores. Helpers create listings and catalogs under unique labels, so tests that share one data
 * model never match each other's records. Answer arms a timer before any call that may show a
 * modal message box. Clicks made through Click pump the message loop, so grid, tree and list
 * refreshes have run before the assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Catalogs;
using HomeBase.UI.EditControls;
using HomeBase.UI.LookupLists;
using HomeBase.UI.Shell;
using Xunit;

namespace HomeBase.Tests
{
    /// <summary>
    /// Catalogs and categories (tree filter, attaching listings), Manage Catalogs and Manage
    /// Lookup Lists, driven through the program's forms and panels.
    /// </summary>
    [Collection("App")]
    public class ListsTests
    {
        /// <summary>
        /// Collection fixture shared by every class in the App collection; its Model is the data
        /// model these tests create records in and read back from.
        /// </summary>
        private readonly AppFixture app;

        public ListsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Format N has no dashes, so the suffix is the first 8 hex digits of a fresh GUID;
        /// Unique("LST-") gives LST- plus 8 such characters.
        /// </summary>
        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Searches the whole control tree under parent and takes the first match; an unknown name
        /// leaves the array empty, so indexing throws IndexOutOfRangeException, and a control of
        /// another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Reads a private instance field by reflection, for designer-made controls and state that
        /// the forms do not expose publicly.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// PerformClick runs the button's Click handlers synchronously; DoEvents then lets queued
        /// messages such as deferred refreshes run before the caller asserts.
        /// </summary>
        private static void Click(Control parent, string name)
        {
            Find<SimpleButton>(parent, name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Answers the next message box with the given result.</summary>
        private static void Answer(DialogResult answer)
        {
            // Polls every 50 ms because the message box is modal: the caller arms the timer first,
            // then makes the call that shows the box, and the ticks arrive through the box's own
            // message loop.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Matched on the type name because the message box form's type is not referenced
                // here; only a visible one counts, so a box still being created is picked up on a
                // later tick.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // Stopped and disposed before answering, so one armed timer answers exactly one
                // box.
                timer.Stop();
                timer.Dispose();
                // Setting DialogResult on a modal form closes it and hands this value back to the
                // code that showed it.
                box.DialogResult = answer;
            };
            timer.Start();
        }

        private Listing NewListing()
        {
            // The title is built from the unique inventory id, so a test can find exactly this
            // listing among rows left by other tests.
            Listing listing = app.Model.Listings.CreateNew();
            listing.InventoryId = Unique("LST-");
            listing.PrimaryName = "Lists test " + listing.InventoryId;
            listing.Save();
            return listing;
        }

        private static LookupListItem ItemLabelled(LookupListType list, string label)
        {
            // Null when no item has the label; the tests use that null to confirm a delete.
            return list.ListItems.FirstOrDefault(i => i.Label == label);
        }

        private LookupListItem NewCatalog()
        {
            // ReloadList runs after the save, so the catalog list holds the new item before the
            // caller uses it.
            LookupListItem catalog = app.Model.Lists.CreateCustomLookupListItem(app.Model.Lists.CatalogList);
            catalog.Label = Unique("Catalog ");
            catalog.Save();
            app.Model.Lists.ReloadList(app.Model.Lists.CatalogList);
            return catalog;
        }

        [Fact]
        public void CatalogsTabTreeFiltersGridAndEditPanelAttachesAndRemovesListings()
        {
            LookupListItem catalog = NewCatalog();
            Listing listing = NewListing();
            // The global main window is swapped for a fresh one, so code that looks it up reaches
            // this instance; the finally block puts the shared one back.
            MainForm shared = HomeBaseApp.MainApplicationWindow;
            MainForm main = new MainForm();
            main.Initialize();
            HomeBaseApp.MainApplicationWindow = main;
            // Only the tab set is moved into this plain host form, so the test can show the tabs
            // without showing the whole main window.
            Form host = new Form { Width = 1100, Height = 700 };
            try
            {
                main.ListingsTabPanel.Initialize();
                // The catalog and category filter trees are built by a private step of MainForm,
                // invoked directly here.
                typeof(MainForm).GetMethod("SetupCatalogCategoryTrees", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
                Control tabs = (Control)Field(main, "tabsetMain");
                tabs.Dock = DockStyle.Fill;
                host.Controls.Add(tabs);
                host.Show();
                // Selecting the Catalogs tab through reflection; the DoEvents after it lets the
                // tab lay out and fill its grid before rows are read.
                typeof(DevExpress.XtraTab.XtraTabControl).GetProperty("SelectedTabPage").SetValue(tabs, Field(main, "tabCatalogs"));
                Application.DoEvents();

                GridView view = ((HomeBase.UI.MetaModel.ResultsGrid)Field(main.ListingsTabPanel, "resultsGrid1")).MainGridView;
                // Finds the grid row whose object is the new listing; First throws if the Listings
                // grid did not load it.
                int handle = Enumerable.Range(0, view.RowCount).First(r => view.GetRow(r) == listing);
                // Clearing earlier selections means the Go button below attaches this one listing
                // only, so the association count must be exactly 1.
                view.ClearSelection();
                view.SelectRow(handle);
                // Choosing the catalog in the panel's drop-down and pressing Go attaches the
                // selected rows to that catalog.
                ListingsCatalogCategoryEditPanel panel = (ListingsCatalogCategoryEditPanel)Field(main, "_editPanel");
                ((LookupListItemDropDownEdit)Field(panel, "lookupListItemDropDownEdit1")).EditValue = catalog;
                ((SimpleButton)Field(panel, "goButton")).PerformClick();
                Assert.Equal(1, app.Model.Listings.GetNumberOfAssociationsForLookupListItem(catalog));

                LookupListFilterTreeControl tree = (LookupListFilterTreeControl)Field(main, "_catalogTree");
                TreeList treeList = (TreeList)Field(tree, "treeListItems");
                // Focusing the catalog's node, found by its OID, filters the grid to that
                // catalog's listings; the new catalog has only this listing, so one row remains.
                treeList.FocusedNode = treeList.FindNodeByFieldValue("OID", catalog.Oid);
                Application.DoEvents();
                Assert.Equal(1, view.RowCount);
                Assert.Same(listing, view.GetRow(0));

                // Removing the association also empties the filtered grid, because the listing no
                // longer belongs to the focused catalog.
                view.SelectRow(0);
                ((SimpleButton)Field(panel, "removeAssociationButton")).PerformClick();
                Assert.Equal(0, app.Model.Listings.GetNumberOfAssociationsForLookupListItem(catalog));
                Assert.Equal(0, view.RowCount);
            }
            finally
            {
                // Closing the host disposes the borrowed tab set with it, and the shared main
                // window is restored even when an assertion fails.
                host.Close();
                HomeBaseApp.MainApplicationWindow = shared;
            }
        }

        [Fact]
        public void AttachingCatalogSkipsListingsThatAlreadyHaveTheMaximum()
        {
            Listing full = NewListing();
            Listing empty = NewListing();
            // Three catalogs are attached to full first; the test treats three as the limit a
            // listing can reach.
            for (int i = 0; i < 3; i++)
            {
                app.Model.Listings.AssociateListingsToLookupListItem(NewCatalog(), new List<Listing> { full });
            }
            LookupListItem fourth = NewCatalog();
            // Armed before the attach because any message box it shows is modal and would block
            // the call; Yes lets it carry on.
            Answer(DialogResult.Yes);
            app.Model.Listings.AssociateListingsToLookupListItem(fourth, new List<Listing> { full, empty });
            // Only empty ends up in the fourth catalog: full, already holding three, is skipped.
            Assert.Equal(new List<int> { empty.Oid }, app.Model.Lists.GetListingIdsForAssociations(fourth.Oid));
        }

        [Fact]
        public void ManageCatalogsAddsRenamesAndDeletesCatalog()
        {
            ManageCatalogsForm form = new ManageCatalogsForm();
            form.InitializeForm();
            form.Show();
            string name = Unique("Catalog ");
            Click(form, "newButton");
            // A new catalog starts with no name, so the name warning panel is shown and has a
            // non-zero height.
            Assert.True(Find<WarningPanel>(form, "nameWarningPanel").Height > 0);
            Find<TextEdit>(form, "catalogNameEdit").EditValue = name;
            Find<MemoEdit>(form, "catalogDescriptionEdit").EditValue = "First editions";
            // Saving stores the name as the item's Label and the description as its Summary, and
            // the form's catalog list then shows the item.
            Click(form, "saveButton");
            LookupListItem saved = ItemLabelled(app.Model.Lists.CatalogList, name);
            Assert.NotNull(saved);
            Assert.Equal("First editions", saved.Summary);
            Assert.Contains(saved, Find<ListBox>(form, "catalogList").Items.Cast<LookupListItem>());

            // The saved catalog stays selected, so a second save renames it; GetByOid reads the
            // stored label back.
            Find<TextEdit>(form, "catalogNameEdit").EditValue = name + " renamed";
            Click(form, "saveButton");
            Assert.Equal(name + " renamed", app.Model.Lists.GetByOid(saved.Oid).Label);

            // Deletes the selected catalog; no message box is answered here.
            Click(form, "deleteButton");
            Assert.Null(ItemLabelled(app.Model.Lists.CatalogList, name + " renamed"));
            Assert.DoesNotContain(saved, Find<ListBox>(form, "catalogList").Items.Cast<LookupListItem>());
            form.Close();
        }

        [Fact]
        public void ManageCatalogsRefusesEmptyOrDuplicateName()
        {
            LookupListItem existing = NewCatalog();
            ManageCatalogsForm form = new ManageCatalogsForm();
            form.InitializeForm();
            form.Show();
            Click(form, "newButton");
            TextEdit nameEdit = Find<TextEdit>(form, "catalogNameEdit");
            nameEdit.EditValue = "";
            // Save stays disabled for an empty name and also for a label that an existing catalog
            // already uses.
            Assert.False(Find<SimpleButton>(form, "saveButton").Enabled);
            nameEdit.EditValue = existing.Label;
            Assert.False(Find<SimpleButton>(form, "saveButton").Enabled);
            form.Close();
        }

        [Fact]
        public void ManageLookupListsAddsEditsMovesAndDeletesItemsAndDropDownsOfferThem()
        {
            LookupListType locations = app.Model.Lists.LocationList;
            ManageLookupListsForm form = new ManageLookupListsForm();
            // Limits the form to the Location list.
            form.ShowOnlyThisList(locations);
            form.Show();
            Application.DoEvents();
            TextEdit label = Find<TextEdit>(form, "editListItemLabel");
            string first = Unique("Shelf A ");
            string second = Unique("Shelf B ");
            // Each pass adds one item; the second gets the later sort position, checked below.
            foreach (string name in new[] { first, second })
            {
                Click(form, "newButton");
                label.EditValue = name;
                Click(form, "btnListItemApply");
            }
            LookupListItem a = ItemLabelled(locations, first);
            LookupListItem b = ItemLabelled(locations, second);
            Assert.True(a.SortSequence < b.SortSequence);

            // Item b is still selected after its apply, so this edit renames it, and Up then moves
            // it ahead of a.
            label.EditValue = second + " edited";
            Click(form, "btnListItemApply");
            Click(form, "upButton");
            Assert.Equal(second + " edited", b.Label);
            Assert.True(b.SortSequence < a.SortSequence);

            ListItemDropDownEdit dropDown = new ListItemDropDownEdit();
            // A fresh drop-down reads the list when given its type; the test expects its data
            // source in sort order, so b comes before a.
            dropDown.SetInitialListType(locations);
            List<LookupListItem> offered = (List<LookupListItem>)Find<LookUpEdit>(dropDown, "lookUpEdit1").Properties.DataSource;
            Assert.Contains(b, offered);
            Assert.True(offered.IndexOf(b) < offered.IndexOf(a));

            // Delete acts on the selected item b.
            Click(form, "deleteButton");
            Assert.Null(ItemLabelled(locations, second + " edited"));
            // Called again because the drop-down's data source was filled by the earlier call and
            // still holds b.
            dropDown.SetInitialListType(locations);
            Assert.DoesNotContain(b, (List<LookupListItem>)Find<LookUpEdit>(dropDown, "lookUpEdit1").Properties.DataSource);
            form.Close();
        }

        [Fact]
        public void ManageLookupListsMapsCustomItemToSoltebexCodeAndHidesSoltebexItems()
        {
            LookupListType conditions = app.Model.Lists.BookConditionList;
            // The mapping target is a built-in condition item, one whose owner flag is set.
            LookupListItem soltebexItem = conditions.ListItems.First(i => i.IsBelravelOwned);
            ManageLookupListsForm form = new ManageLookupListsForm();
            form.ShowOnlyThisList(conditions);
            form.Show();
            Click(form, "newButton");
            // The mapping box (and its pop-up) takes the editor's width, so its items can be read.
            Assert.True(Find<LookupListItemDropDownEdit>(form, "lookupListItemEdit1").Width > Find<LookupListItemEditor>(form, "itemEditor").Width / 2);
            Find<TextEdit>(form, "editListItemLabel").EditValue = Unique("Nice ");
            SimpleButton apply = Find<SimpleButton>(form, "btnListItemApply");
            // With a label but no mapping yet, Apply stays disabled for the new custom item.
            Assert.False(apply.Enabled);
            Find<LookupListItemDropDownEdit>(form, "lookupListItemEdit1").EditValue = soltebexItem;
            Click(form, "btnListItemApply");
            // The editor's CurrentItem holds the item just saved; its stored Mapping must be the
            // chosen built-in item.
            LookupListItem saved = (LookupListItem)form.Controls.Find("itemEditor", true).Cast<LookupListItemEditor>().First().CurrentItem;
            Assert.Same(soltebexItem, app.Model.Lists.GetByOid(saved.Oid).Mapping);

            // The form's tree control wraps a standard TreeView whose node tags are the list
            // items.
            TreeView tree = Find<LookupListTreeControl>(form, "itemTree").Controls.OfType<TreeView>().First();
            Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Tag == soltebexItem);
            // Ticking showOnlyCustomCheck removes built-in items from the tree and keeps custom
            // ones such as saved.
            Find<CheckEdit>(form, "showOnlyCustomCheck").Checked = true;
            Assert.DoesNotContain(tree.Nodes.Cast<TreeNode>(), n => n.Tag == soltebexItem);
            Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Tag == saved);
            form.Close();
        }

        [Fact]
        public void ManageLookupListsRefusesEmptyLabelAndKeepsUsedItemUnlessConfirmed()
        {
            LookupListType locations = app.Model.Lists.LocationList;
            ManageLookupListsForm form = new ManageLookupListsForm();
            form.ShowOnlyThisList(locations);
            form.Show();
            Click(form, "newButton");
            TextEdit label = Find<TextEdit>(form, "editListItemLabel");
            // A new item with no label disables Apply and shows the error image in the label's
            // warning panel.
            Assert.False(Find<SimpleButton>(form, "btnListItemApply").Enabled);
            Assert.Equal(WarningPanel.PanelImages.Error, Find<WarningPanel>(form, "warnPanelLabel").CurrentImage);

            string name = Unique("Back room ");
            label.EditValue = name;
            Click(form, "btnListItemApply");
            LookupListItem item = ItemLabelled(locations, name);
            Listing listing = NewListing();
            // Giving a listing this location makes the item in use, so deleting it asks for
            // confirmation.
            listing.InventoryLocation = item;
            listing.Save();

            // No keeps the item.
            Answer(DialogResult.No);
            Click(form, "deleteButton");
            Assert.NotNull(ItemLabelled(locations, name));
            // Yes deletes it and clears the listing's location, which is confirmed by reading the
            // listing back.
            Answer(DialogResult.Yes);
            Click(form, "deleteButton");
            Assert.Null(ItemLabelled(locations, name));
            Assert.Null(app.Model.Listings.GetByOid(listing.Oid).InventoryLocation);
            form.Close();
        }
    }
}
