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
using HomeBase.UI.Listings;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Shell;
using Xunit;

namespace HomeBase.Tests
{
    [Collection("App")]
    public class MultiEditTests : IDisposable
    {
        private readonly AppFixture app;
        private static MainForm main;
        private static Timer messageTimer;

        public MultiEditTests(AppFixture app)
        {
            this.app = app;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            if (main == null)
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                app.Model.Settings.SetBoolSetting("firstlaunch.showimportwizard", false);
                foreach (string prompt in new[] { "closeconfirmation", "sendupdates", "backuponexit" })
                    app.Model.Settings.SetBoolSetting("disable.message." + prompt, true);
                main = new MainForm();
                HomeBaseApp.MainApplicationWindow = main;
                main.Initialize();
                main.Show();
                Application.DoEvents();
            }
            HomeBaseApp.MainApplicationWindow = main;
            messageTimer = new Timer { Interval = 50 };
            messageTimer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // Mono's message box buttons carry no DialogResult: they are found by their text.
                (box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? box.Controls.OfType<Button>().First()).PerformClick();
            };
            messageTimer.Start();
        }

        public void Dispose()
        {
            messageTimer.Dispose();
        }

        private static void OnNextForm<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                try { act(form); }
                catch (Exception ex) { Console.Error.WriteLine(ex); form.Dispose(); }
            };
            timer.Start();
        }

        private static void SetField(Control form, string field, object value)
        {
            ((HBEditControl)form.Controls.Find(field + "Edit", true)[0]).EditValue = value;
        }

        private static void Click(Control form, string barItemField)
        {
            string caption = ((BarItem)typeof(BaseEditForm).GetField(barItemField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Caption;
            AllItems(form).First(i => i.Text == caption).PerformClick();
        }

        private static IEnumerable<ToolStripItem> AllItems(Control c)
        {
            foreach (Control child in c.Controls)
            {
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                    foreach (ToolStripItem i in Flatten(strip.Items)) yield return i;
                foreach (ToolStripItem i in AllItems(child)) yield return i;
            }
        }

        private static IEnumerable<ToolStripItem> Flatten(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                ToolStripDropDownItem dd = i as ToolStripDropDownItem;
                if (dd != null)
                    foreach (ToolStripItem j in Flatten(dd.DropDownItems)) yield return j;
            }
        }

        /// <summary>Brings the panel's tab to the front, reloads its grid and selects the rows of the items.</summary>
        private static void Select(Control panel, params XPObject[] items)
        {
            Control page = panel.Parent;
            while (!(page is DevExpress.XtraTab.XtraTabPage)) page = page.Parent;
            ((DevExpress.XtraTab.XtraTabControl)page.Parent).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)page;
            ResultsGrid grid = (ResultsGrid)panel.Controls.Find("resultsGrid1", true)[0];
            grid.ReloadAll();
            Application.DoEvents();
            GridView view = grid.MainGridView;
            int[] rows = items.Select(item => Enumerable.Range(0, view.RowCount).First(r => view.GetRowCellValue(r, "This") == item)).ToArray();
            view.FocusedRowHandle = rows[0];
            view.ClearSelection();
            foreach (int row in rows) view.SelectRow(row);
        }

        /// <summary>Changes one field in the multi-edit form that Edit opens, saves, confirms and closes.</summary>
        private static void MultiEdit<TForm>(Action edit, string field, object value) where TForm : Form
        {
            OnNextForm<TForm>(f =>
            {
                OnNextForm<DetailMultiEditConfirm>(c => ((Button)c.Controls.Find("okButton", true)[0]).PerformClick());
                SetField(f, field, value);
                Click(f, "menuSaveBtn");
                f.Close();
            });
            edit();
        }

        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void ListingsMultiEditSetsPublisherOnEverySelected()
        {
            Listing a, b;
            using (HBTransaction tx = app.Model.Listings.StartTransaction())
            {
                a = app.Model.Listings.CreateNew();
                a.InventoryId = Unique("M");
                a.PrimaryName = "Multi A";
                a.Price = 5;
                a.Save();
                b = app.Model.Listings.CreateNew();
                b.InventoryId = Unique("M");
                b.PrimaryName = "Multi B";
                b.Price = 7;
                b.Save();
                tx.Commit();
            }
            ListingsTabPanel panel = main.ListingsTabPanel;
            Select(panel, a, b);
            string publisher = Unique("Press ");
            MultiEdit<ListingsEditForm>(panel.EditItemClicked, "MfgName", publisher);

            // Read back from the file through a session of its own.
            Session fresh = DbManager.CreateSession(false, false);
            Listing[] saved = { (Listing)fresh.GetObjectByKey(typeof(Listing), a.Oid), (Listing)fresh.GetObjectByKey(typeof(Listing), b.Oid) };
            Assert.Equal(new[] { publisher, publisher }, saved.Select(l => l.MfgName));
            Assert.Equal(new[] { "Multi A", "Multi B" }, saved.Select(l => l.PrimaryName));
            Assert.Equal(new[] { 5.0, 7.0 }, saved.Select(l => (double)l.Price));
        }

        [Fact]
        public void ClientsMultiEditSetsCityOnEverySelected()
        {
            Client a, b;
            using (HBTransaction tx = app.Model.Clients.StartTransaction())
            {
                a = app.Model.Clients.CreateNew();
                a.ClientId = Unique("C");
                a.ClientName = Unique("Multi A ");
                a.Save();
                b = app.Model.Clients.CreateNew();
                b.ClientId = Unique("C");
                b.ClientName = Unique("Multi B ");
                b.Save();
                tx.Commit();
            }
            ClientsTabPanel panel = main.ClientsTabPanel;
            Select(panel, a, b);
            MultiEdit<ClientsEditForm>(panel.EditItemClicked, "City", "Lyon");

            Session fresh = DbManager.CreateSession(false, false);
            Client[] saved = { (Client)fresh.GetObjectByKey(typeof(Client), a.Oid), (Client)fresh.GetObjectByKey(typeof(Client), b.Oid) };
            Assert.Equal(new[] { "Lyon", "Lyon" }, saved.Select(c => c.City));
            Assert.Equal(new[] { a.ClientName, b.ClientName }, saved.Select(c => c.ClientName));
        }
    }
}
