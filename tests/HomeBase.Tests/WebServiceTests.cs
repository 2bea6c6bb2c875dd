/*
 * Runs the program's web service clients against a local server process that SoltebexServerFixture
 * starts once per test class. The fixture takes a free loopback port, launches the process under
 * mono, waits until its /state page answers, then rewrites every WCF client endpoint and the
 * update URL setting to that port by reflection. Each WebServiceTests instance clears the stored
 * token and logs in again, so every test starts authenticated. Jobs that show the modal status
 * window run through RunClosingStatusWindow, which presses its OK button and records the message
 * in shownStatus. GetState returns the server's XML state so tests can check what it received.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.SoltebexServices;
using HomeBase.UI.Shell;
using Xunit;

namespace HomeBase.Tests
{
    /// <summary>
    /// Starts the stand-in Soltebex server on a free local port and points the program's WCF
    /// endpoints and update URL at it.
    /// </summary>
    public class SoltebexServerFixture : IDisposable
    {
        /// <summary>
        /// The server process, which Dispose kills when the test class finishes.
        /// </summary>
        private readonly Process server;

        public SoltebexServerFixture()
        {
            // Pool threads take the program's language, as HomeBaseApp.Main sets it.
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            // Binding to port 0 lets the system choose a free port; the listener is stopped right
            // after, so the server process can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The executable path is quoted in case it contains spaces, and the port is passed as
            // the only argument after it.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + FindStandIn("SoltebexServer") + "\" " + Port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls /state up to 100 times at 100 ms intervals, about 10 seconds in all, and
            // carries on after that even if it never answered.
            for (int i = 0; i < 100 && GetState() == null; i++) Thread.Sleep(100);

            PointEndpointsAt(Port);
            // Settings.Default is found by type name through reflection, and its UpdateUrl_English
            // entry is pointed at /updates.txt on the same server.
            var settings = (System.Configuration.SettingsBase)typeof(HomeBaseApp).Assembly.GetType("HomeBase.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["UpdateUrl_English"] = "http://127.0.0.1:" + Port + "/updates.txt";
        }

        public int Port { get; private set; }

        /// <summary>The WCF clients read their endpoints from this section: move them to the port.</summary>
        public static void PointEndpointsAt(int port)
        {
            // Reads the Endpoints collection of the client section by reflection and replaces each
            // Address with a copy where only the port changes, keeping scheme, host and path.
            foreach (object endpoint in (System.Collections.IEnumerable)System.Configuration.ConfigurationManager.GetSection("system.serviceModel/client").GetType().GetProperty("Endpoints").GetValue(System.Configuration.ConfigurationManager.GetSection("system.serviceModel/client")))
            {
                var address = endpoint.GetType().GetProperty("Address");
                address.SetValue(endpoint, new UriBuilder((Uri)address.GetValue(endpoint)) { Port = port }.Uri);
            }
        }

        public XElement GetState()
        {
            // A WebException, as when the server is not listening yet, gives null, which the
            // constructor uses as its readiness test.
            try { return XElement.Parse(new WebClient().DownloadString("http://127.0.0.1:" + Port + "/state")); }
            catch (WebException) { return null; }
        }

        /// <summary>
        /// A stand-in built beside the tests, or else in its own project's output folder.
        /// </summary>
        public static string FindStandIn(string name, [CallerFilePath] string source = "")
        {
            string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".exe");
            // CallerFilePath fills source with this source file's path at compile time, so the
            // fallback resolves to stubs/<name>/bin/Debug/net48 two folders above it.
            return File.Exists(beside) ? beside : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "../../stubs", name, "bin/Debug/net48", name + ".exe"));
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }
    }

    /// <summary>
    /// IClassFixture starts one server for all tests in this class, while the App collection shares
    /// the application fixture with the shell tests.
    /// </summary>
    [Collection("App")]
    public class WebServiceTests : IClassFixture<SoltebexServerFixture>
    {
        private readonly AppFixture app;
        private readonly SoltebexServerFixture server;

        public WebServiceTests(AppFixture app, SoltebexServerFixture server)
        {
            this.app = app;
            this.server = server;
            // Clearing the token first makes the login below a real exchange with the server
            // rather than a reuse of a stored key.
            app.Model.SecurityService.StoreSecurityToken(null);
            Assert.Equal(AuthenticationError.NoError, app.Model.SecurityService.GetTokenFromSolteBex("bookseller", "homebase"));
        }

        /// <summary>The message the status window showed when its OK button was pressed.</summary>
        private static string shownStatus;

        /// <summary>
        /// Runs a job that shows the modal status window, pressing its OK button once the job
        /// offers it, as the user would.
        /// </summary>
        private static T RunClosingStatusWindow<T>(Func<T> job)
        {
            // The current context is saved so the finally block can put it back after the job.
            SynchronizationContext old = SynchronizationContext.Current;
            // With this context installed, work posted to the current context runs through the
            // Windows Forms message loop, which the modal status window pumps while the job waits.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (StatusWindow w in Application.OpenForms.OfType<StatusWindow>().ToList())
                {
                    Button ok = (Button)w.Controls["okButton"];
                    // OK is pressed only once it is visible, after the job has offered it; the
                    // message is read before the click closes the window.
                    if (ok.Visible) { shownStatus = w.Controls["messageLabel"].Text; ok.PerformClick(); }
                }
            };
            timer.Start();
            // The finally block disposes the timer and restores the context even when the job
            // throws.
            try { return job(); }
            finally
            {
                timer.Dispose();
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        [Fact]
        public void LoginStoresKeyAndRefusedLoginIsShown()
        {
            string key = app.Model.SecurityService.SecurityToken;
            Assert.False(string.IsNullOrEmpty(key));
            // The token from the constructor's login must also be stored in the settings under the
            // web service key.
            Assert.Equal(key, app.Model.Settings.GetStringSetting(SettingConstants.SETTING_SOLTEBEX_WEBSERVICE_KEY));

            using (var form = new SoltebexLoginForm())
            {
                // Shown modeless so the test can click the button and read the result on the same
                // thread.
                form.Show();
                form.Controls["usernameEdit"].Text = "bookseller";
                form.Controls["passwordEdit"].Text = "wrong";
                ((Button)form.Controls["loginButton"]).PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("Access denied", form.Controls["errorLabel"].Text);
            }
            // A refused login leaves the earlier token in place.
            Assert.Equal(key, app.Model.SecurityService.SecurityToken);
        }

        [Fact]
        public void UpdateLookupCodesFillsLists()
        {
            Assert.Equal(BelravelServiceResult.NoError, RunClosingStatusWindow(SoltebexService.UpdateAllLookupCodes));
            Assert.NotNull(app.Model.Lists.GetItemByIsoCode(LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE, "lat"));
            // Nothing changed on the server: a second update changes nothing.
            Assert.Equal(BelravelServiceResult.NoError, RunClosingStatusWindow(SoltebexService.UpdateAllLookupCodes));
            // shownStatus holds the second run's message, whose counts are all zero.
            Assert.Equal("Completed: 0 new, 0 updated, 0 deactivated, 0 reactivated", shownStatus);
        }

        [Fact]
        public void UploadWantSendsItAndStoresItsId()
        {
            Want want = app.Model.Wants.CreateNew();
            // A unique id lets the server's copy be found among rows kept from other tests for the
            // life of the fixture.
            want.WantId = "WS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            want.PrimaryName = "Uploaded want";
            want.PrimaryCreator = "Anon";
            want.Save();
            // A found want that was never sent is not sent as a delete, and stays.
            Want found = app.Model.Wants.CreateNew();
            found.WantId = "WSF-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            found.PrimaryName = "Found want";
            found.PrimaryCreator = "Anon";
            found.IsWantFound = true;
            found.Save();

            Assert.Equal(BelravelServiceResult.NoError, RunClosingStatusWindow(SoltebexService.SendWantUpdatesToSolteBex));
            Assert.False(found.IsDeleted || found.LogicalDelete);
            want.Reload();
            Assert.Equal(XPOUploadableBase.BelravelUploadLastActions.Added, want.BelravelUploadLastAction);
            Assert.Equal(XPOUploadableBase.BelravelUploadStates.Success, want.BelravelUploadLastStatus);
            // The server's copy is matched by vendorWantId; its id attribute must equal the
            // BelravelWantId the program stored.
            XElement held = server.GetState().Element("wants").Elements().Single(w => (string)w.Element("vendorWantId") == want.WantId);
            Assert.Equal((long)held.Attribute("id"), want.BelravelWantId);

            // A delete that cannot reach the server closes the status window and is reported.
            want.LogicalDelete = true;
            want.Save();
            bool stuck = false;
            // After 15 seconds the guard closes any status window still open and sets stuck, so a
            // hang fails the test instead of blocking it.
            var guard = new System.Windows.Forms.Timer { Interval = 15000 };
            guard.Tick += (s, e) => { guard.Stop(); foreach (StatusWindow w in Application.OpenForms.OfType<StatusWindow>().ToList()) { stuck = true; w.Close(); } };
            // Moving the endpoints to port 1 makes the delete unable to reach the server.
            SoltebexServerFixture.PointEndpointsAt(1);
            try
            {
                guard.Start();
                Assert.Equal(BelravelServiceResult.ErrorOccured, RunClosingStatusWindow(SoltebexService.SendWantUpdatesToSolteBex));
                Assert.False(stuck);
            }
            finally
            {
                guard.Dispose();
                // The real port is restored so later tests reach the server again.
                SoltebexServerFixture.PointEndpointsAt(server.Port);
            }
        }

        [Fact]
        public void UploadListingSendsItAndMarksItUploaded()
        {
            Listing listing = app.Model.Listings.CreateNew();
            listing.InventoryId = "WS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            listing.PrimaryName = "Uploaded listing";
            listing.PrimaryCreator = "Anon";
            listing.Price = 12.5;
            listing.Quantity = 1;
            // These lookups depend on the lists filled from the server; a missing item would leave
            // the field empty.
            listing.ItemCondition = app.Model.Lists.GetItemByBelravelCode(LookupListService.LOOKUPLIST_ABETYPECODE_BOOK_CONDITION, 9);
            listing.BindingType = app.Model.Lists.GetItemByBelravelCode(LookupListService.LOOKUPLIST_ABETYPECODE_BINDING, 36);
            listing.Language = app.Model.Lists.GetItemByIsoCode(LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE, "eng");
            listing.Save();

            Assert.Equal(BelravelServiceResult.NoError, RunClosingStatusWindow(SoltebexService.SendListingUpdatesToSolteBex));
            listing.Reload();
            Assert.Equal(XPOUploadableBase.BelravelUploadStates.Success, listing.BelravelUploadLastStatus);
            Assert.Contains(server.GetState().Element("listings").Elements(), l => (string)l.Element("vendorListingId") == listing.InventoryId);
        }

        [Fact]
        public void IsbnLookupReturnsCatalogueEntriesAsListings()
        {
            // The server's catalogue answer comes back mapped into Listing objects in
            // CatalogEntries.
            var result = SoltebexService.FindBooksByIsbnSoltebex("0-14-143951-3");
            Assert.Equal(BelravelServiceResult.NoError, result.ServiceResult);
            Listing found = Assert.Single(result.CatalogEntries);
            Assert.Equal("Pride and Prejudice", found.PrimaryName);
            Assert.Equal(2003, found.MfgYear);
        }

        [Fact]
        public void CheckForUpdatesStartsUpdaterWithUpdateUrl()
        {
            string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HomeBaseUpdater.exe");
            // The updater is copied beside the tests when absent, because the program starts it
            // from its own folder.
            if (!File.Exists(updater)) File.Copy(SoltebexServerFixture.FindStandIn("HomeBaseUpdater"), updater);
            string report = Path.GetTempFileName();
            // The environment variable names a report file that starts empty; the test waits for
            // text to appear in it.
            Environment.SetEnvironmentVariable("HOMEBASE_UPDATER_REPORT", report);
            try
            {
                // CheckForUpdates is static, so the target is null; "checknow" is its only
                // argument.
                typeof(MainForm).GetMethod("CheckForUpdates", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { "checknow" });
                // Waits up to about 10 seconds, in 100 ms steps, for the report to be written.
                for (int i = 0; i < 100 && new FileInfo(report).Length == 0; i++) Thread.Sleep(100);
                // The report must begin with /checknow, matching the argument passed, followed by
                // the up-to-date message.
                Assert.Equal("/checknow HomeBase 3.0.0.0 is up to date (newest: 3.0.0).", File.ReadAllText(report).Trim());
            }
            finally
            {
                // Clearing the variable keeps processes started later from inheriting the report
                // path.
                Environment.SetEnvironmentVariable("HOMEBASE_UPDATER_REPORT", null);
            }
        }
    }
}

