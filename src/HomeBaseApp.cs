/*
 * Starts and stops the desktop program. Main sets up visual styles, a UI synchronization context,
 * logging and a handler for UI-thread exceptions, then upgrades stored settings when flagged and
 * applies the configured language to this thread and to future threads. It then builds the main
 * form and the model through InitializeModel; any failure there is shown to the user and ends the
 * process. If the EULA task is open, the user must accept before the main window is initialized
 * and run. Once the message loop ends, Shutdown saves auto-complete values and closes the session.
 * Restart sets IsApplicationExiting, which makes Shutdown and the window-state save do nothing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Common.Logging;
using HomeBase.DataModel;
using HomeBase.DomainModel;
using HomeBase.Properties;
using HomeBase.ResourceFiles;
using HomeBase.UI.Shell;
using HomeBase.Utilities;

namespace HomeBase
{
    /// <summary>
    /// The application shell: entry point, the shared model and main window, and start/stop order
    /// (DB, settings, lists, security, services, EULA, main window).
    /// </summary>
    public static class HomeBaseApp
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(HomeBaseApp));

        public const string TodayPageFile = "HomeBaseToday.html";

        public static ApplicationModel Model
        {
            get { return ApplicationModel.GetInstance(); }
        }

        /// <summary>
        /// This is assigned only after the EULA check and main.Initialize, and until then the
        /// status helpers do nothing.
        /// </summary>
        public static MainForm MainApplicationWindow { get; set; }

        /// <summary>
        /// Only Restart sets this. Shutdown and the FormClosed handler check it, so nothing is
        /// saved once a restart has begun.
        /// </summary>
        public static bool IsApplicationExiting { get; private set; }

        /// <summary>
        /// Only NotifyStartupComplete sets this, and Main itself never calls it.
        /// </summary>
        public static bool IsStartupComplete { get; private set; }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Installed before any form exists, so workers and binding sources made during
            // start-up report back to this (UI) thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            log4net.Config.XmlConfigurator.Configure();
            // Exceptions on the UI thread are shown in a message box and logged, and the program
            // keeps running.
            Application.ThreadException += (s, e) => ReportErrorToUser(e.Exception);

            // When the flag is set, the previous version's user settings are copied in, the flag
            // is cleared so the copy happens once, and the result is saved.
            if (Settings.Default.UpgradeSettings)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeSettings = false;
                // Mono's Save writes a string setting left at its default as empty: set the language so its value is written.
                Settings.Default.HomeBase_Language = Settings.Default.HomeBase_Language;
                Settings.Default.Save();
            }
            // CreateSpecificCulture turns a neutral name such as "de" into a specific culture such
            // as de-DE, which number and date formatting needs. An unrecognized name throws
            // CultureNotFoundException.
            CultureInfo culture = CultureInfo.CreateSpecificCulture(Settings.Default.HomeBase_Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            // Workers (lookup code updates, uploads) run on pool threads: give them the same culture.
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;

            // The form is declared outside the try so the catch can dispose a form that was
            // created before InitializeModel failed.
            MainForm main = null;
            try
            {
                main = new MainForm();
                InitializeModel();
            }
            catch (Exception ex)
            {
                log.Fatal("Start-up failed", ex);
                MessageBox.Show(ex.Message, "HomeBase", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (main != null) main.Dispose();
                return;
            }

            // This is checked only after InitializeModel, because the settings come from the
            // database opened there.
            if (Model.Settings.isTaskOpen(SettingConstants.TASK_SIGN_EULA))
            {
                if (!AskUserToAcceptEula())
                {
                    log.Info("EULA declined; exiting");
                    main.Dispose();
                    // Shutdown still runs on decline because the database was already opened.
                    Shutdown();
                    return;
                }
                // Marks the task done and records the current OS user name.
                Model.Settings.CompleteTask(SettingConstants.TASK_SIGN_EULA, Environment.UserName, null);
            }

            // Initialize runs before MainApplicationWindow is assigned, so status messages sent
            // during it are dropped.
            main.Initialize();
            MainApplicationWindow = main;
            // The window state is read while the form still exists, before Run disposes it.
            main.FormClosed += (s, e) => { if (!IsApplicationExiting) main.SaveApplicationWindowState(); };
            // This call blocks until the main form closes, and Shutdown runs after the loop ends.
            Application.Run(main);
            Shutdown();
        }

        /// <summary>
        /// Opens the database and starts the services in the order the code needs: DB, settings,
        /// lists, security, the other services.
        /// </summary>
        public static void InitializeModel()
        {
            DbManager.Initialize();

            SettingsService settings = new SettingsService();
            settings.LoadCaches();
            Model.InitializeSettingService(settings);

            LookupListService lists = new LookupListService();
            lists.Initialize();
            lists.LoadCaches();
            Model.InitializeLookupListService(lists);

            // SecurityService is given Model.CommonSession, which is available only after
            // DbManager.Initialize.
            Model.InitializeSecurityService(new SecurityService(Model.CommonSession));
            Model.InitializeServices();

            string todayPage = ApplicationUtil.GetInstalledFilePath(TodayPageFile);
            // Falls back to the built-in getting-started page when the today page file is not
            // installed.
            Model.StartupHtmlPage = File.Exists(todayPage) ? todayPage : UserInterface.HomeBase_GettingStartedPage;
        }

        private static void Shutdown()
        {
            // After a restore the database was closed and replaced, so nothing more is written.
            if (IsApplicationExiting) return;
            // Errors while saving are logged and not rethrown, so the common data session is still
            // closed afterwards.
            try
            {
                if (Model.Listings != null) Model.Listings.SaveAutoCompleteValues();
                if (Model.SessionStatistics != null) Model.SessionStatistics.CloseSession();
            }
            catch (Exception ex)
            {
                log.Error("Error during shutdown", ex);
            }
            DbManager.CloseCommonDataSession();
        }

        private static bool AskUserToAcceptEula()
        {
            using (Form form = new Form())
            {
                form.Text = "HomeBase - " + EulaTitle;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(560, 420);
                form.MinimizeBox = form.MaximizeBox = false;
                // TopMost keeps the dialog above other windows, since no main window is shown yet.
                form.TopMost = true;
                TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = EulaText };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
                Button decline = new Button { Text = "Decline", DialogResult = DialogResult.No, Name = "declineButton" };
                Button accept = new Button { Text = "Accept", DialogResult = DialogResult.Yes, Name = "acceptButton" };
                // With right-to-left flow, the first control added sits at the right edge, so
                // Decline appears to the right of Accept.
                buttons.Controls.Add(decline);
                buttons.Controls.Add(accept);
                form.Controls.Add(text);
                form.Controls.Add(buttons);
                // Enter accepts and Esc declines. Closing with the title-bar button returns
                // Cancel, which also counts as declining.
                form.AcceptButton = accept;
                form.CancelButton = decline;
                return form.ShowDialog() == DialogResult.Yes;
            }
        }

        private const string EulaTitle = "End User License Agreement";

        private const string EulaText =
            "HomeBase End User License Agreement\r\n\r\n" +
            "This program is licensed, not sold. You may install and use it to manage your own book inventory, " +
            "wants, clients and invoices. You may not rent, lease or resell the program, nor remove its notices.\r\n\r\n" +
            "The program is provided \"as is\", without warranty of any kind. The authors are not liable for any loss " +
            "of data or profit arising from its use. Keep backups of your data.\r\n\r\n" +
            "Use of the Soltebex web services requires an account and is subject to the terms of that service.\r\n\r\n" +
            "Choose Accept to agree to these terms and start HomeBase, or Decline to exit.";

        public static void ShowStatusMessage(string message)
        {
            MainForm main = MainApplicationWindow;
            // Returns quietly before the main window is assigned or after it is disposed, so this
            // can be called at any time.
            if (main == null || main.IsDisposed) return;
            // BeginInvoke posts the update to the UI thread without waiting, so the calling thread
            // is not blocked by the UI.
            if (main.InvokeRequired)
                main.BeginInvoke(new Action<string>(main.SetStatusMessage), message);
            else
                main.SetStatusMessage(message);
        }

        public static void ClearStatusMessage()
        {
            MainForm main = MainApplicationWindow;
            if (main == null || main.IsDisposed) return;
            if (main.InvokeRequired)
                main.BeginInvoke(new Action(main.ClearStatusMessage));
            else
                main.ClearStatusMessage();
        }

        public static void NotifyStartupComplete()
        {
            IsStartupComplete = true;
            log.Info("HomeBase start-up complete");
        }

        public static void Restart()
        {
            IsApplicationExiting = true;
            try
            {
                // Application.Restart closes the forms and starts a new instance; the FormClosed
                // handler skips the window-state save because the flag is already set.
                Application.Restart();
            }
            catch (Exception ex)
            {
                // Where the runtime cannot start a new copy, the program just closes.
                log.Error("Restart failed; exiting instead", ex);
                Application.Exit();
            }
        }

        public static void ReportErrorToUser(Exception ex)
        {
            log.Error("Error reported to user", ex);
            // A null exception produces an empty message instead of throwing.
            MessageBox.Show(ex == null ? string.Empty : ex.Message, "HomeBase", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
