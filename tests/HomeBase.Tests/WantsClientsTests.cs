/*
 * UI tests that drive the real main window through its wants and clients tabs, their search
 * filters and their edit forms, checking results against records read back from the model. One
 * main window is built by the first instance and shared by every later one. A WinForms timer
 * answers each message box that appears, recording its caption in a static list. Tests seed
 * records through model transactions, register a handler for the next edit form before the click
 * that opens it, then query the common session for the records that remain. Static state is
 * shared, so tests must not run side by side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Clients;
using HomeBase.UI.EditControls;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Shell;
using HomeBase.UI.Wants;
using Xunit;
using static HomeBase.Tests.FormHelpers;

namespace HomeBase.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, which the static window, message list and
    /// answer rely on.
    /// </summary>
    [Collection("App")]
    public class WantsClientsTests : IDisposable
    {
        private readonly AppFixture app;
        /// <summary>
        /// xUnit builds a new instance for each test, so this static field is what lets every test
        /// reuse the window made by the first one.
        /// </summary>
        private static MainForm main;
        /// <summary>
        /// Messages is never cleared, so tests either use Contains or index from a count taken
        /// before their own action.
        /// </summary>
        private static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Answer is matched against button captions; a test that changes it sets it back to Yes
        /// after its action.
        /// </summary>
        private static DialogResult Answer = DialogResult.Yes;
        private static Timer messageTimer;

        public WantsClientsTests(AppFixture app)
        {
            this.app = app;
            // English culture keeps button captions equal to the DialogResult names such as Yes,
            // No and OK, which the timer compares against.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            if (main == null) main = ShowMainWindow(app);
            HomeBaseApp.MainApplicationWindow = main;
            // A Forms timer ticks on the UI thread's message loop, so it still fires while a
            // message box runs its own loop inside a call the test made.
            messageTimer = new Timer { Interval = 50 };
            messageTimer.Tick += (s, e) =>
            {
                // The box is found by its type name and must be visible; if none is open, the tick
                // does nothing.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The caption is recorded before clicking so tests can assert which box appeared;
                // if no button caption matches Answer, the first button is clicked instead.
                Messages.Add(box.Text);
                // Mono's message box buttons carry no DialogResult: they are found by their text.
                (box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == Answer.ToString()) ?? box.Controls.OfType<Button>().First()).PerformClick();
            };
            messageTimer.Start();
        }

        public void Dispose()
        {
            // Disposing stops this instance's timer, so timers from earlier tests do not keep
            // answering boxes.
            messageTimer.Dispose();
        }

        /// <summary>
        /// Walks up to the enclosing tab page and selects it, then reloads the panel's results grid
        /// and returns its view; the loop throws if the panel has no tab page above it.
        /// </summary>
        private static GridView View(Control panel)
        {
            Control page = panel.Parent;
            while (!(page is DevExpress.XtraTab.XtraTabPage)) page = page.Parent;
            ((DevExpress.XtraTab.XtraTabControl)page.Parent).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)page;
            ResultsGrid grid = (ResultsGrid)panel.Controls.Find("resultsGrid1", true)[0];
            grid.ReloadAll();
            // Pumping queued messages lets the tab switch and reload finish before the caller
            // reads rows.
            Application.DoEvents();
            return grid.MainGridView;
        }

        private static List<object> Rows(GridView view)
        {
            // Reads the "This" column of each visible row in display order, so the list reflects
            // any filter in effect.
            return Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellValue(r, "This")).ToList();
        }

        private static void Select(GridView view, params XPObject[] items)
        {
            // Each item is matched to its row by reference; First throws if an item is not in the
            // current rows. The first item gets focus, and the selection is rebuilt so it holds
            // exactly these rows.
            int[] rows = items.Select(item => Enumerable.Range(0, view.RowCount).First(r => view.GetRowCellValue(r, "This") == item)).ToArray();
            view.FocusedRowHandle = rows[0];
            view.ClearSelection();
            foreach (int row in rows) view.SelectRow(row);
        }

        private static string Unique(string prefix)
        {
            // Keeps the first eight hex digits of a new GUID, for example "C" plus "3f2a9b1c"
            // gives "C3f2a9b1c", so names and ids from different runs on one database do not
            // collide and Find sees only this test's records.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private Client NewClient(string name)
        {
            // The client is saved and committed inside a transaction; the returned object is the
            // one later assertions compare by reference.
            using (HBTransaction tx = app.Model.Clients.StartTransaction())
            {
                Client c = app.Model.Clients.CreateNew();
                c.ClientId = Unique("C");
                c.ClientName = name;
                c.Save();
                tx.Commit();
                return c;
            }
        }

        /// <summary>
        /// The year goes into MfgYearMin, the field the search test's year range filters on.
        /// </summary>
        private Want NewWant(string title, Client client, int year)
        {
            using (HBTransaction tx = app.Model.Wants.StartTransaction())
            {
                Want w = app.Model.Wants.CreateNew();
                w.WantId = Unique("W");
                w.PrimaryName = title;
                w.Client = client;
                w.MfgYearMin = year;
                w.Save();
                tx.Commit();
                return w;
            }
        }

        /// <summary>Types the text into the form's client box, then Tab.</summary>
        private static void TypeClient(Form f, string text)
        {
            // The first TextBox inside the client edit receives the text. Moving focus on like Tab
            // makes the edit resolve what was typed, which can raise a question that the timer
            // answers.
            TextBox box = AllControls(f.Controls.Find("ClientEdit", true)[0]).OfType<TextBox>().First();
            box.Focus();
            box.Text = text;
            f.SelectNextControl(box, true, true, true, true);
        }

        private List<T> Find<T>(string property, string value) where T : XPObject
        {
            // The query matches the property for equality, then drops deleted objects in memory.
            return new XPCollection<T>(app.Model.CommonSession, new DevExpress.Data.Filtering.BinaryOperator(property, value)).Where(o => !o.IsDeleted).ToList();
        }

        [Fact]
        public void SearchWantsByTextRangeAndClientThenClear()
        {
            string title = Unique("Search ");
            Client client = NewClient(Unique("Searcher "));
            Want old = NewWant(title + " old", client, 1950), recent = NewWant(title + " new", NewClient("Other"), 2005);
            WantsTabPanel panel = main.WantsTabPanel;
            GridView view = View(panel);
            Assert.Contains(old, Rows(view));

            ((DevExpress.XtraEditors.TextEdit)panel.Controls.Find("PrimaryNameFilter", true)[0]).EditValue = title;
            // Both wants begin with the unique title, so the title filter leaves exactly these
            // two.
            Assert.Equal(2, view.RowCount);
            // A date range whose column the grid does not show filters nothing.
            DateMinMaxEdit updated = (DateMinMaxEdit)panel.Controls.Find("BelravelTrackUpdatedFilter", true)[0];
            // Each filter is cleared before the next is set, so every assertion sees one filter
            // alone.
            updated.MaxValue = DateTime.Today;
            Assert.Equal(2, view.RowCount);
            updated.ClearMinMax();
            MinMaxEdit years = (MinMaxEdit)panel.Controls.Find("MfgYearMinFilter", true)[0];
            // With a minimum year of 2000, the 1950 want drops out and only the 2005 one is left.
            years.MinValue = "2000";
            Assert.Equal(new object[] { recent }, Rows(view));
            years.ClearMinMax();
            ((ClientLookupEdit)panel.Controls.Find("ClientFilter", true)[0]).EditValue = client;
            Assert.Equal(new object[] { old }, Rows(view));

            ((DevExpress.XtraEditors.SimpleButton)panel.Controls.Find("clearButton", true)[0]).PerformClick();
            Assert.Contains(old, Rows(view));
            Assert.Contains(recent, Rows(view));
        }

        [Fact]
        public void NewWantFromFileMenuSaveAndNewSavesBoth()
        {
            Client client = NewClient(Unique("Buyer "));
            string title = Unique("Menu want ");
            // The handler is registered before the menu click that opens the form. Save-and-new
            // leaves the form on a fresh want, so the client and title are set again.
            OnNextForm<WantsEditForm>(f =>
            {
                SetField(f, "Client", client);
                SetField(f, "PrimaryName", title + "1");
                Click(f, "menuSaveAndNewBtn");
                SetField(f, "Client", client);
                SetField(f, "PrimaryName", title + "2");
                Click(f, "menuSaveBtn");
                f.Close();
            });
            Click(main, Res("MainForm_Menu_NewWant"));
            // The first want is looked up by title to prove save-and-new stored it with its
            // client.
            Assert.Equal(client, Find<Want>("PrimaryName", title + "1").Single().Client);
            Assert.Single(Find<Want>("PrimaryName", title + "2"));
        }

        [Fact]
        public void UnknownClientTypedIntoNewWantIsMadeInTheClientForm()
        {
            string name = Unique("Zed Unknown "), title = Unique("Typed client ");
            string shown = null;
            OnNextForm<WantsEditForm>(f =>
            {
                // This handler is registered before the client is typed, because the Yes answer
                // opens the client form; it reads the name carried over, saves, then cancels out
                // of the form.
                OnNextForm<ClientsEditForm>(c =>
                {
                    shown = (string)((HBEditControl)c.Controls.Find("ClientNameEdit", true)[0]).EditValue;
                    Click(c, "menuSaveBtn");
                    ((DevExpress.XtraEditors.SimpleButton)c.Controls.Find("btnCancel", true)[0]).PerformClick();
                });
                // "No client exists" is answered Yes.
                TypeClient(f, name);
                SetField(f, "PrimaryName", title);
                Click(f, "menuSaveBtn");
                f.Close();
            });
            Click(main, Res("MainForm_Menu_NewWant"));
            Assert.Equal(name, shown);
            // Same-object equality shows the want points at the very client the client form
            // created.
            Assert.Same(Find<Client>("ClientName", name).Single(), Find<Want>("PrimaryName", title).Single().Client);
        }

        [Fact]
        public void SaveAndNewAfterCloneTakesATypedClient()
        {
            Want source = NewWant(Unique("Cloned "), NewClient("Source"), 1990);
            Client client = NewClient(Unique("Picked "));
            string title = Unique("After clone ");
            // The source must be selected before cloning, as the clone is made from the grid's
            // selection.
            Select(View(main.WantsTabPanel), source);
            OnNextForm<WantsEditForm>(f =>
            {
                // The first save stores the clone; save-and-new then gives a blank want that takes
                // a client typed by name.
                Click(f, "menuSaveBtn");
                Click(f, "menuSaveAndNewBtn");
                TypeClient(f, client.ClientName);
                SetField(f, "PrimaryName", title);
                Click(f, "menuSaveBtn");
                f.Close();
            });
            main.WantsTabPanel.CloneItemClicked();
            Assert.Same(client, Find<Want>("PrimaryName", title).Single().Client);
        }

        [Fact]
        public void WantWithoutTitleIsNotSavedWhenUserDeclines()
        {
            string note = Unique("Declined ");
            OnNextForm<WantsEditForm>(f =>
            {
                // No declines the missing-title question raised on save, so the want stays
                // unsaved.
                Answer = DialogResult.No;
                Answer = DialogResult.No;
                SetField(f, "PrivateNotes", note);
                Click(f, "menuSaveBtn");
                f.Close();
            });
            main.WantsTabPanel.AddNewItemClicked();
            // Restored only after the form's handler has run, while the default Yes is needed
            // again.
            Answer = DialogResult.Yes;
            Answer = DialogResult.Yes;
            // The caption shows the missing-fields box did appear.
            Assert.Contains(Res("EditForm_MissingRequiredFieldsForUpload"), Messages);
            Assert.Empty(Find<Want>("PrivateNotes", note));
        }

        [Fact]
        public void NewClientSaveAndCloneGivesTwoNumberedClients()
        {
            string name = Unique("Clone client ");
            OnNextForm<ClientsEditForm>(f =>
            {
                SetField(f, "ClientName", name);
                // Save-and-clone stores the first client and opens a copy with the same name; the
                // second save stores the copy.
                Click(f, "menuSaveAndCloneBtn");
                Click(f, "menuSaveBtn");
                f.Close();
            });
            Click(main, Res("MainForm_Menu_NewClient"));
            List<Client> saved = Find<Client>("ClientName", name);
            Assert.Equal(2, saved.Count);
            // Both records carry the same name, so differing ids show each was given its own.
            Assert.NotEqual(saved[0].ClientId, saved[1].ClientId);
        }

        [Fact]
        public void CloneAndDeleteClientFromTab()
        {
            Client a = NewClient(Unique("Clone A ")), b = NewClient(Unique("Delete B "));
            ClientsTabPanel panel = main.ClientsTabPanel;
            GridView view = View(panel);
            Select(view, a);
            OnNextForm<ClientsEditForm>(f =>
            {
                Click(f, "menuSaveBtn");
                f.Close();
            });
            panel.CloneItemClicked();
            Assert.Equal(2, Find<Client>("ClientName", a.ClientName).Count);

            // The grid is reloaded so the cloned client is listed before the next selection.
            View(panel);
            Select(view, b);
            // OK answers the delete confirmation; Yes is restored afterwards.
            Answer = DialogResult.OK;
            panel.DeleteItemClicked();
            Answer = DialogResult.Yes;
            Assert.True(b.IsDeleted);
        }

        [Fact]
        public void WantFormRevertsAndDeletesTheEditedWant()
        {
            string title = Unique("Revert ");
            Want w = NewWant(title, NewClient("Reverter"), 1999);
            WantsTabPanel panel = main.WantsTabPanel;
            GridView view = View(panel);
            Select(view, w);
            string shown = null;
            OnNextForm<WantsEditForm>(f =>
            {
                SetField(f, "PrimaryName", "Changed");
                Click(f, "menuRevertChangesBtn");
                // The value is read after revert, so it should be the stored title, not "Changed".
                shown = (string)((HBEditControl)f.Controls.Find("PrimaryNameEdit", true)[0]).EditValue;
                Click(f, "menuDeleteBtn");
                // Deleting may close the form itself, hence the visibility check.
                if (f.Visible) f.Close();
            });
            panel.EditItemClicked();
            Assert.Equal(title, shown);
            Assert.Equal(title, w.PrimaryName);
            // Either a hard or a logical delete counts.
            Assert.True(w.IsDeleted || w.LogicalDelete);
        }

        [Fact]
        public void NewClientFormRevertsAndDeletesTheSavedClient()
        {
            Client kept = NewClient(Unique("Kept "));
            string name = Unique("Saved ");
            // Another client is selected so the test can show that delete removes the form's
            // client and not the grid selection.
            Select(View(main.ClientsTabPanel), kept);
            string shown = null;
            OnNextForm<ClientsEditForm>(f =>
            {
                SetField(f, "ClientName", name);
                Click(f, "menuSaveBtn");
                SetField(f, "ClientName", "Changed");
                // Reverting after the save returns to the saved name.
                Click(f, "menuRevertChangesBtn");
                shown = (string)((HBEditControl)f.Controls.Find("ClientNameEdit", true)[0]).EditValue;
                Click(f, "menuDeleteBtn");
                if (f.Visible) f.Close();
            });
            main.ClientsTabPanel.AddNewItemClicked();
            Assert.Equal(name, shown);
            Assert.Empty(Find<Client>("ClientName", name));
            Assert.False(kept.IsDeleted);
        }

        [Fact]
        public void ClientFormRefusesDuplicateIdWhenNumberingIsOff()
        {
            Client existing = NewClient(Unique("Dup "));
            // With numbering off, the typed id is kept, so it can clash with the existing client.
            app.Model.Settings.SetBoolSetting("autoinc.client", false);
            try
            {
                int before = Messages.Count;
                OnNextForm<ClientsEditForm>(f =>
                {
                    SetField(f, "ClientId", existing.ClientId);
                    SetField(f, "ClientName", "Duplicate");
                    Click(f, "menuSaveBtn");
                    // Closing asks whether to discard the edits that cannot be saved: Yes.
                    f.Close();
                });
                main.ClientsTabPanel.AddNewItemClicked();
                // The first box after the count taken above must be the validation failure.
                Assert.Equal(Res("ValidationFailed_CantSave_Title"), Messages[before]);
                Assert.Single(Find<Client>("ClientId", existing.ClientId));
            }
            finally
            {
                // Restored in finally, so a failed assertion does not leave numbering off for
                // later tests.
                app.Model.Settings.SetBoolSetting("autoinc.client", true);
            }
        }

        [Fact]
        public void ClientsMultiEditSetsCityOnEverySelected()
        {
            Client a = NewClient(Unique("Multi A ")), b = NewClient(Unique("Multi B "));
            ClientsTabPanel panel = main.ClientsTabPanel;
            Select(View(panel), a, b);
            OnNextForm<ClientsEditForm>(f =>
            {
                // Editing two selected clients asks for confirmation before applying the change to
                // all of them.
                OnNextForm<DetailMultiEditConfirm>(c => ((Button)c.Controls.Find("okButton", true)[0]).PerformClick());
                SetField(f, "City", "Lyon");
                Click(f, "menuSaveBtn");
                f.Close();
            });
            panel.EditItemClicked();

            // A fresh session reads from the database rather than the common session's objects, so
            // the check shows the change was persisted.
            using (Session fresh = DbManager.CreateSession(false, false))
            {
                Client[] saved = { (Client)fresh.GetObjectByKey(typeof(Client), a.Oid), (Client)fresh.GetObjectByKey(typeof(Client), b.Oid) };
                Assert.Equal(new[] { "Lyon", "Lyon" }, saved.Select(c => c.City));
                // Names are unchanged, showing only the edited City field was applied to each
                // client.
                Assert.Equal(new[] { a.ClientName, b.ClientName }, saved.Select(c => c.ClientName));
            }
        }

        private static string Res(string name)
        {
            // Reads a non-public static property of the resource class by reflection, returning
            // the text the UI displays for that name.
            return (string)typeof(HomeBaseApp).Assembly.GetType("HomeBase.ResourceFiles.UserInterface")
                .GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }
    }
}
