/*
 * Checks start-up and the core behaviour behind it. It covers the starter database copied into the
 * data folder, lookup lists loaded, and the current user found again. It also covers a language
 * setting surviving a settings reload and the two-stage delete of a listing. Last, the main window
 * must open, show data, survive a cancelled import and close on a confirmed exit. Listings are
 * saved in committed transactions and read back through fresh sessions from DbManager, so checks
 * see stored rows rather than the fixture's objects. Modal dialogs are handled by WhenShown, which
 * polls open forms on a timer while the call that shows them blocks.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using Divelements.WizardFramework;
using HomeBase.Conversion.ImportWizard;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Events;
using HomeBase.UI.Shell;
using Xunit;
using static HomeBase.Tests.FormHelpers;

namespace HomeBase.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        private Listing SaveListing(string title)
        {
            Listing listing = app.Model.Listings.CreateNew();
            // A random 8-character suffix keeps each inventory id distinct, so FindInNewSession
            // matches one row.
            listing.InventoryId = "START-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            listing.PrimaryName = title;
            // This flag marks the listing for upload, which the delete test needs to get a logical
            // delete first.
            listing.BelravelInclude = true;
            using (HBTransaction t = app.Model.Listings.StartTransaction())
            {
                // Saved inside a committed transaction, so a separate session can read the row.
                listing.Save();
                t.Commit();
            }
            return listing;
        }

        private static Listing FindInNewSession(Session session, string inventoryId)
        {
            // A parameterised criterion run through the given session; SingleOrDefault gives null
            // when no row matches and throws when more than one does.
            return new XPCollection<Listing>(session, CriteriaOperator.Parse("InventoryId = ?", inventoryId)).Cast<Listing>().SingleOrDefault();
        }

        /// <summary>Runs act on each visible form of type T (e.g. a dialog) until it returns true.</summary>
        private static Timer WhenShown<T>(Func<T, bool> act) where T : Form
        {
            // Each tick runs act on every visible form of type T; a true return disposes the
            // timer, while act returning false keeps it polling until the caller disposes the
            // returned timer.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, since act may close one and change
                // Application.OpenForms during the loop.
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                    if (act(form)) { timer.Dispose(); return; }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void StartCopiesStarterDatabaseAndLoadsLookupLists()
        {
            // The fixture's start-up must have copied the starter database file into its data
            // folder.
            Assert.True(File.Exists(Path.Combine(app.DataFolder, "homebase.sqlite.db")));
            // Finding an item by code in the binding list shows that lookup lists were loaded from
            // the starter data.
            Assert.NotNull(app.Model.Lists.GetItemByBelravelCode(LookupListService.LOOKUPLIST_ABETYPECODE_BINDING, 36));
            // The next start finds the Windows user made by this one instead of adding another.
            User user = app.Model.SecurityService.CurrentUser;
            // A new SecurityService on the same session must resolve to the same user's Oid.
            Assert.Equal(user.Oid, new SecurityService(user.Session).CurrentUser.Oid);
        }

        [Fact]
        public void LanguageChosenInOptionsIsReadBackAfterSettingsReload()
        {
            // HomeBaseApp.Main starts the program under Settings.Default.HomeBase_Language, as GetHomebaseLanguage reads it.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(HomeBaseApp).Assembly.GetType("HomeBase.Properties.Settings").GetProperty("Default").GetValue(null);
            // Mono's settings provider reads the entry assembly's .config, which the test host lacks: give it HomeBase.exe's,
            // as in the program, and a user.config of the test's own. The first read makes the provider's file map.
            SettingsService.GetHomebaseLanguage();
            // The provider's private file map is changed in place, so its next reads use the
            // redirected paths.
            ExeConfigurationFileMap map = Field<ExeConfigurationFileMap>(Field<object>(settings.Providers.Cast<SettingsProvider>().Single(), "impl"), "exeMapCurrent");
            // A copy of the host's paths, restored in finally so later tests read the test host's
            // configuration again.
            ExeConfigurationFileMap host = (ExeConfigurationFileMap)map.Clone();
            map.ExeConfigFilename = typeof(HomeBaseApp).Assembly.Location + ".config";
            map.LocalUserConfigFilename = Path.Combine(app.DataFolder, "user.config");
            try
            {
                SettingsService.SetHomebaseLanguage("de");
                // Reload drops cached settings, so the language must come back as "de" from the
                // redirected files.
                settings.Reload();
                Assert.Equal("de", SettingsService.GetHomebaseLanguage());
            }
            finally
            {
                map.ExeConfigFilename = host.ExeConfigFilename;
                map.LocalUserConfigFilename = host.LocalUserConfigFilename;
                settings.Reload();
            }
        }

        [Fact]
        public void ListingSavedIsFoundInNewSessionThenLogicallyDeletedAndPurged()
        {
            Listing listing = SaveListing("Start ORM test");
            using (Session other = DbManager.CreateSession(false, false))
                Assert.Equal("Start ORM test", FindInNewSession(other, listing.InventoryId).PrimaryName);

            // A listing marked for upload is first only marked deleted, and hidden from the lists.
            app.Model.Listings.Delete(listing);
            // The first delete only sets LogicalDelete and hides the listing from the filtered
            // list, while a fresh session still finds the row.
            Assert.True(listing.LogicalDelete);
            Assert.Empty(app.Model.Listings.GetFilteredList(new BinaryOperator("InventoryId", listing.InventoryId)));
            using (Session other = DbManager.CreateSession(false, false))
                Assert.True(FindInNewSession(other, listing.InventoryId).LogicalDelete);

            // Deleting the already marked listing again and then purging removes the row, so no
            // session finds it.
            app.Model.Listings.Delete(listing);
            app.Model.Listings.PurgeDeleted();
            using (Session other = DbManager.CreateSession(false, false))
                Assert.Null(FindInNewSession(other, listing.InventoryId));
        }

        [Fact]
        public void MainWindowOpensWithTabsShowsSavedListingStaysUsableAfterImportCancelAndExits()
        {
            Listing listing = SaveListing("Start window test");
            // The EULA step as HomeBaseApp takes it once accepted; it then stays closed.
            app.Model.Settings.CompleteTask(SettingConstants.TASK_SIGN_EULA, Environment.UserName, null);
            Assert.False(app.Model.Settings.isTaskOpen(SettingConstants.TASK_SIGN_EULA));
            // The global main window is swapped for this one and restored in finally.
            MainForm previous = HomeBaseApp.MainApplicationWindow;
            MainForm main = new MainForm();
            try
            {
                main.Initialize();
                HomeBaseApp.MainApplicationWindow = main;
                main.Show();
                Application.DoEvents();

                XtraTabControl tabs = AllControls(main).OfType<XtraTabControl>().Single(c => c.Name == "tabsetMain");
                // Names are sorted ordinally, so the check is on the set of tabs, not their order.
                Assert.Equal(new[] { "tabCatalogs", "tabCategories", "tabClients", "tabHomeBaseToday", "tabInvoices", "tabListings", "tabWants" },
                             tabs.TabPages.Cast<XtraTabPage>().Select(p => p.Name).OrderBy(n => n, StringComparer.Ordinal));
                tabs.SelectedTabPage = tabs.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabListings");
                Application.DoEvents();
                GridControl grid = AllControls(main.ListingsTabPanel).OfType<GridControl>().Single();
                // A height over 50 shows the grid fills the tab rather than staying collapsed.
                Assert.True(grid.Height > 50, "the grid fills the Listings tab");
                ColumnView view = (ColumnView)grid.MainView;
                // Walks every row handle to find the saved listing among the grid's rows.
                Assert.Contains(listing, Enumerable.Range(0, view.RowCount).Select(view.GetRow));

                // File > Import, cancelled: the window must take input again.
                WhenShown<ImportWizardForm>(wizard =>
                {
                    // The wizard's last button is taken as its cancel; returning true stops
                    // polling after this one wizard.
                    AllControls(wizard).OfType<Wizard>().Single().Controls.OfType<Button>().Last().PerformClick();
                    return true;
                });
                // Finds the Import command by name among the drop-down items of every top-level
                // menu; the wizard opens modally inside the click, and the timer cancels it.
                ToolStripItem import = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == "cmdImport");
                import.PerformClick();
                // Once the import is cancelled, the main window and the Import item must both be
                // enabled again.
                Assert.True(main.Enabled);
                Assert.True(import.Enabled);

                // The exit confirmation's title is read from the program's resources, so the match
                // holds in whatever language is loaded.
                string exitTitle = new ResourceManager("HomeBase.ResourceFiles.UserInterface", typeof(HomeBaseApp).Assembly).GetString("MainForm_Exit_ExitHomebaseTitle");
                using (WhenShown<Form>(f =>
                {
                    // Yes for the exit confirmation, No for any other message box; returning false
                    // keeps polling until the using block disposes the timer.
                    if (f.GetType().Name == "MessageBoxForm") f.DialogResult = f.Text == exitTitle ? DialogResult.Yes : DialogResult.No;
                    return false;
                }))
                    main.Close();
                // The confirmed exit closes and disposes the window.
                Assert.True(main.IsDisposed);
            }
            finally
            {
                HomeBaseApp.MainApplicationWindow = previous;
                // Disposed here only when the close did not already do it, such as after an
                // earlier failed assertion.
                if (!main.IsDisposed) main.Dispose();
                // The program has one main window a run; this second one must not keep hearing list item saves.
                EventBus.RemoveListener((EventListener)Delegate.CreateDelegate(typeof(EventListener), main, "NewListItemListener"));
            }
        }

    }
}
