/*
 * Drives the main window and its dialogs against the shared app fixture's database. The
 * constructor creates and initializes a MainForm only when none is registered, so every test in
 * the collection reuses one window. Private MainForm methods are reached by reflection through
 * CallMain, and modal dialogs are driven by OnNextForm, which polls with a Windows Forms timer and
 * acts on the form once it is visible, so it must be armed before the call that opens the dialog.
 * Query opens its own SQLite connection to the data file, so assertions read what was written to
 * disk rather than objects cached by the model.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.UI.HBToday;
using HomeBase.UI.Options;
using HomeBase.UI.Shell;
using HomeBase.UI.Statistics;
using Xunit;
using static HomeBase.Tests.FormHelpers;

namespace HomeBase.Tests
{
    /// <summary>
    /// Tests sharing the "App" collection run one at a time under xUnit and get the same
    /// AppFixture, which matters because the window and the database are shared through static
    /// state.
    /// </summary>
    [Collection("App")]
    public class ShellTests
    {
        private readonly AppFixture app;
        private readonly MainForm main;

        public ShellTests(AppFixture app)
        {
            this.app = app;
            // Only the first test instance builds the window; later instances take the registered
            // one, so anything a test leaves on it carries over.
            if (HomeBaseApp.MainApplicationWindow == null)
            {
                MainForm form = new MainForm();
                form.Initialize();
                HomeBaseApp.MainApplicationWindow = form;
            }
            main = HomeBaseApp.MainApplicationWindow;
        }

        /// <summary>Runs act on the next visible form whose type has the given name (e.g. a dialog).</summary>
        private static void OnNextForm(string typeName, Action<Form> act)
        {
            // A Windows Forms timer ticks through the thread's message loop, so it fires while a
            // modal ShowDialog or message box is pumping messages; that is why it is started
            // before the dialog opens.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName);
                // The form is not shown yet, so the timer keeps ticking every 50 ms until a
                // visible form of that type appears.
                if (form == null) return;
                // Stopping and disposing before act runs keeps a later tick from firing the same
                // callback again while act opens or closes another dialog.
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static void Answer(DialogResult answer, Action shown = null)
        {
            // Setting DialogResult on a modal form closes it and makes its ShowDialog return that
            // value, which the code under test reads as the user's answer.
            OnNextForm("MessageBoxForm", f =>
            {
                // Runs before the answer is given, so a test can record that the message box
                // appeared at all.
                if (shown != null) shown();
                f.DialogResult = answer;
            });
        }

        private object CallMain(string method, params object[] args)
        {
            // The lookup covers non-public instance and static methods by name; for a static
            // method the main target is ignored. An exception thrown inside arrives wrapped in
            // TargetInvocationException.
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(main, args);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find searches all nested children; indexing [0] throws when no control has
            // the name, which fails the test.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private object Query(string sql, string name)
        {
            // A fresh connection per call sees only committed data, independently of the model's
            // own session.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(app.DataFolder, "homebase.sqlite.db")))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                // @name is always bound even when the SQL does not use it; such callers pass null.
                cmd.Parameters.AddWithValue("@name", name);
                return cmd.ExecuteScalar();
            }
        }

        private string StoredSetting(string name)
        {
            // coalesce returns stringValue when present, else boolValue, so a boolean setting
            // comes back as text such as "0" for false.
            return Convert.ToString(Query("select coalesce(stringValue, boolValue) from Setting where name = @name", name));
        }

        [Fact]
        public void DataUpgradeOnStartRunsWithProgressWindowAndSetsDataVersion1()
        {
            // Beta 1 data: a German label in ListItemLabel, the old quantity and place columns of Listing.
            Listing listing = app.Model.Listings.CreateNew();
            // The first save gives the listing an Oid that the raw SQL below can target.
            listing.Save();
            Query("insert into ListItemLabel (listitem, language, label) values (203, 'de', @name)", "Frankreich");
            // The old-layout columns are added to the current table so that UpgradeData finds
            // legacy values to fold into the new columns.
            foreach (string column in new[] { "quantityAvailable int", "mfgCity text", "mfgProvState text", "mfgCountry int" })
                Query("alter table Listing add " + column, null);
            Query("update Listing set quantityAvailable = 3, mfgCity = 'Boston', mfgCountry = 200 where OID = @name", listing.Oid.ToString());
            // Setting the data version back to 0 is what makes UpgradeData treat the data as
            // needing the upgrade.
            app.Model.Settings.SetIntSetting(SettingConstants.SETTING_DATAVERSION, 0);
            CallMain("UpgradeData");
            // The version is checked both through the model and in the raw Setting table, so a
            // value held only in memory would not pass.
            Assert.Equal(1, app.Model.Settings.GetIntValueOrDefault(SettingConstants.SETTING_DATAVERSION, 0));
            Assert.Equal(1, Query("select intValue from Setting where name = @name", SettingConstants.SETTING_DATAVERSION));
            Assert.Equal("Frankreich", Query("select label_de from LookupListItem where OID = 203", null));
            // quantity, a space and mfgPlace are concatenated in SQL; with quantityAvailable 3 and
            // mfgCity Boston the upgraded row must read "3 Boston, United States".
            Assert.Equal("3 Boston, United States", Query("select quantity || ' ' || mfgPlace from Listing where OID = @name", listing.Oid.ToString()));

            // A row that fails stops the upgrade: the error reaches the caller, the open transaction
            // is rolled back and the data version stays, so the upgrade runs again on the next start.
            Query("insert into ListItemLabel (listitem, language, label) values (NULL, 'de', @name)", "Kaputt");
            app.Model.Settings.SetIntSetting(SettingConstants.SETTING_DATAVERSION, 0);
            try
            {
                // The row with a NULL listitem makes the upgrade throw InvalidCastException, which
                // reflection hands back as the inner exception.
                Assert.IsType<InvalidCastException>(Assert.Throws<TargetInvocationException>(() => CallMain("UpgradeData")).InnerException);
                // The default here is 1, so reading 0 shows the stored value really stayed 0
                // rather than being missing.
                Assert.Equal(0, app.Model.Settings.GetIntValueOrDefault(SettingConstants.SETTING_DATAVERSION, 1));
                Assert.False(listing.Session.InTransaction);
            }
            finally
            {
                // Removing the bad row and setting the version to 1 again keeps later tests and
                // later UpgradeData calls from hitting the failure.
                Query("delete from ListItemLabel where label = @name", "Kaputt");
                app.Model.Settings.SetIntSetting(SettingConstants.SETTING_DATAVERSION, 1);
            }
        }

        [Fact]
        public void StartPageTabShowsTheShippedPageAsText()
        {
            // The control is created on its own, outside the main window.
            HomeBaseTodayControl today = new HomeBaseTodayControl();
            today.LoadFile(app.Model.StartupHtmlPage);
            string text = Find<TextBox>(today, "pageText").Text;
            Assert.StartsWith("Welcome to HomeBase 3", text);
            // A page with no "<" left shows the markup was turned into plain text.
            Assert.DoesNotContain("<", text);
        }

        [Fact]
        public void BackupWritesDatedCopyAndRestoreCopiesItBack()
        {
            // A new uniquely named folder makes Single() below see only this run's backup.
            string folder = Directory.CreateDirectory(Path.Combine(app.DataFolder, "backup-" + Guid.NewGuid().ToString("N"))).FullName;
            DbManager.BackupDatabase(folder);
            string backup = Directory.GetFiles(folder).Single();
            // The name must be HB3-, exactly twelve digits and .bkp.
            Assert.Matches(@"^HB3-\d{12}\.bkp$", Path.GetFileName(backup));

            string database = Path.Combine(app.DataFolder, "homebase.sqlite.db");
            // Creating a table changes the live database, so the files differ before the restore
            // and matching afterwards shows it really copied.
            Query("create table ShellTestsAfterBackup (x)", null);
            Assert.NotEqual(File.ReadAllBytes(backup), File.ReadAllBytes(database));
            DbManager.RestoreDatabase(backup);
            Assert.Equal(File.ReadAllBytes(backup), File.ReadAllBytes(database));
            // A backup that cannot be copied is reported, not taken as restored.
            Assert.Throws<FileNotFoundException>(() => DbManager.RestoreDatabase(backup + ".missing"));
        }

        [Fact]
        public void RestoreRefusesAFileThatIsNotABackup()
        {
            string notBackup = Path.Combine(app.DataFolder, "notes-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(notBackup, "not a backup");
            bool refused = false;
            // The first editable combo box is taken as the file name box; Answer is armed before
            // Open is clicked because the refusal comes as a message box.
            OnNextForm("DialogForm", dialog =>
            {
                ComboBox name = AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = notBackup;
                // refused becomes true only if a message box appears after Open.
                Answer(DialogResult.OK, () => refused = true);
                AllControls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
            CallMain("DisplayRestoreFileDialog");
            Assert.True(refused);
            // The first 15 characters are still the SQLite file header, so the text file was not
            // copied over the database.
            Assert.Equal("SQLite format 3", new string(File.ReadAllText(Path.Combine(app.DataFolder, "homebase.sqlite.db")).Take(15).ToArray()));
        }

        [Fact]
        public void ImportStatisticsShowRowsAndClearOldEntries()
        {
            // A session with 7 imported listings yields a grid row whose Listings cell is 7.
            app.Model.ImportStatistics.StartImportSession();
            app.Model.ImportStatistics.RegisterImportedListings(7);
            int rowsBefore = 0, rowsAfter = -1;
            using (ImportStatisticsForm form = new ImportStatisticsForm())
            {
                OnNextForm("ImportStatisticsForm", f =>
                {
                    DataGridView grid = Find<DataGridView>(f, "statisticsGrid");
                    rowsBefore = grid.Rows.Cast<DataGridViewRow>().Count(r => Equals(r.Cells["Listings"].Value, 7));
                    // With the cutoff set to tomorrow, every entry, including today's, counts as
                    // older and is cleared.
                    Find<DateTimePicker>(f, "olderThanDate").Value = DateTime.Today.AddDays(1);
                    Answer(DialogResult.Yes);
                    Find<Button>(f, "clearButton").PerformClick();
                    rowsAfter = grid.Rows.Cast<DataGridViewRow>().Count(r => Equals(r.Cells["Listings"].Value, 7));
                    // Closing the form ends the ShowDialog call that this callback runs inside.
                    f.Close();
                });
                form.InitializeForm();
                form.ShowDialog();
            }
            Assert.Equal(1, rowsBefore);
            Assert.Equal(0, rowsAfter);
        }

        [Fact]
        public void SessionStatisticsClearRemovesOnlyOlderSessions()
        {
            SessionStatistics old = app.Model.SessionStatistics.CreateNew();
            old.Save();
            // The back-dated TrackAdded is written by a second save so the row is older than any
            // session tracked today.
            old.TrackAdded = DateTime.Today.AddYears(-1);
            old.Save();
            // GCRecord null keeps only rows not deleted through the model; the count excludes the
            // back-dated session.
            const string newer = "select count(*) from SessionStatistics where GCRecord is null and OID <> @name";
            object newerBefore = Query(newer, old.Oid.ToString());
            using (SessionStatisticsForm form = new SessionStatisticsForm())
            {
                OnNextForm("SessionStatisticsForm", f =>
                {
                    Answer(DialogResult.Yes);
                    Find<Button>(f, "clearButton").PerformClick();
                    f.Close();
                });
                form.InitializeForm();
                form.ShowDialog();
            }
            Assert.Null(Query("select OID from SessionStatistics where GCRecord is null and OID = @name", old.Oid.ToString()));
            // A nonzero count keeps the equality below from passing trivially when no newer
            // sessions exist; SQLite returns count(*) as a long, hence 0L.
            Assert.NotEqual(0L, newerBefore);
            Assert.Equal(newerBefore, Query(newer, old.Oid.ToString()));
        }

        [Fact]
        public void OptionsAreStoredInTheDatabase()
        {
            // A unique name means a value left from an earlier run cannot satisfy the assertion.
            string storeName = "Shell store " + Guid.NewGuid().ToString("N");
            using (OptionsForm form = new OptionsForm())
            {
                OnNextForm("OptionsForm", f =>
                {
                    Find<TextBox>(f, SettingConstants.SETTING_BOOKSTORE_STORENAME).Text = storeName;
                    Find<DevExpress.XtraEditors.CheckEdit>(f, "checkEditDontOverwrite").Checked = false;
                    // Tax rates are typed as percents and kept as fractions, as the import keeps them.
                    Find<NumericUpDown>(f, SettingConstants.SETTING_TAXES_TAX2_AMOUNT).Value = 5;
                    // Pressing OK closes the dialog with DialogResult.OK, which is when the
                    // options are written.
                    Find<Button>(f, "okButton").PerformClick();
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.Equal(storeName, StoredSetting(SettingConstants.SETTING_BOOKSTORE_STORENAME));
            // The unchecked box is stored as boolean false and reads back as "0" through
            // StoredSetting.
            Assert.Equal("0", StoredSetting(SettingConstants.SETTING_ISBN_OVERWRITEPROTECTION));
            // Typing 5 must store 0.05; the last argument compares to three decimal places.
            Assert.Equal(0.05, app.Model.Settings.GetDoubleValueOrDefault(SettingConstants.SETTING_TAXES_TAX2_AMOUNT, 0), 3);
            // Overwrite protection is set back to true because the setting persists in the shared
            // database for later tests.
            app.Model.Settings.SetBoolSetting(SettingConstants.SETTING_ISBN_OVERWRITEPROTECTION, true);
        }

        [Fact]
        public void HelpLinkIsAnAddressToOpen()
        {
            // The resource is read by base name from the application assembly, the same place the
            // program reads it.
            string link = new ResourceManager("HomeBase.ResourceFiles.UserInterface", typeof(HomeBaseApp).Assembly).GetString("HomeBase_HelpLink");
            Assert.True(Uri.IsWellFormedUriString(link, UriKind.Absolute), link);
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (AboutHomeBaseForm about = new AboutHomeBaseForm())
            {
                // The label must contain the informational version attribute of the application
                // assembly.
                Assert.Contains(typeof(HomeBaseApp).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, Find<Label>(about, "versionLabel").Text);
            }
        }

        [Fact]
        public void ExitPromptAnsweredNoCancelsTheClose()
        {
            // A user close that is not yet cancelled; the method under test sets Cancel when the
            // user declines.
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // The confirmation must not be disabled, or no prompt would appear to answer.
            app.Model.Settings.SetBoolSetting("disable.message.closeconfirmation", false);
            // Answer is armed before the call because the prompt is modal and blocks CallMain
            // until answered.
            Answer(DialogResult.No);
            CallMain("PerformClosingDialogConfirmations", closing);
            Assert.True(closing.Cancel);
        }
    }
}
