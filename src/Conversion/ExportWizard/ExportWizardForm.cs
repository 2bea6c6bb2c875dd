#region Includes &Defines

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Divelements.WizardFramework;
using HomeBase.DataModel.Xpo;
using HomeBase.Properties;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using BackgroundWorker=System.ComponentModel.BackgroundWorker;

#endregion Includes and defines

namespace HomeBase.Conversion.ExportWizard
{
    public partial class ExportWizardForm : XtraForm
    {
        #region Set Up

        // Log4net log.
        private static readonly ILog log = LogManager.GetLogger(typeof (ExportWizardForm));

        private readonly List<ExportFormatItem> _supportedFormats = new List<ExportFormatItem>();
        
        /// <summary>
        /// Defines export setup behaviors. 
        /// </summary>
        private readonly ExportSetup _setup;

        
        /// <summary>
        /// Keeps track of actual date the user wants from the filter.
        /// </summary>
        private DateTime _changedSinceDate;

        /// <summary>
        /// Keeps track of default path for export file.
        /// </summary>
        private readonly string _defFilePath;

        /// <summary>
        /// Name of export file without .txt extension.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Keeps track of export file format.
        /// </summary>
        private ExportFileFormat _exportFileFormat;

        /// <summary>
        /// Export Work Thread.
        /// </summary>
        private readonly BackgroundWorkerHB _exportFileWorker;

        /// <summary>
        /// Keeps track of the kind of records to export.
        /// </summary>
        private ExportType _exportType;

        /// <summary>
        /// Last export date, maintained by export type.
        /// </summary>
        private DateTime _lastExportDate;

        /// <summary>
        /// Keeps track of full export file location.
        /// </summary>
        private string _exportFileLocation;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExportWizardForm()
        {
            InitializeComponent();
            InitializeLocalizedText();
           
            // The worker reports progress to the progress bar and is set up to allow cancellation;
            // the completed handler always moves on to the finish page.
            _exportFileWorker = new BackgroundWorkerHB();
            _exportFileWorker.WorkerReportsProgress = true;
            _exportFileWorker.WorkerSupportsCancellation = true;
            _exportFileWorker.DoWork += OnExportFileWorkerDoWork;
            _exportFileWorker.RunWorkerCompleted += OnExportFileWorkerCompleted;
            _exportFileWorker.ProgressChanged += OnExportFileWorkerProgessChanged;

            // Default Export Types
            _exportType = ExportType.Listings;
            // Must run after _exportType is set, since the stored date is chosen by type.
            SetLastExportDateBasedOnType();

            _setup = new ExportSetup();
            // DateTime's default value, year 1; _setup.ChangedSinceDate is only set when the user
            // picks "changes since" or edits the date.
            _changedSinceDate = new DateTime();

            // The export folder is created up front so the save dialog's starting folder and the
            // default file path exist.
            _defFilePath = ApplicationUtil.GetFilePath("export");
            if (!Directory.Exists(_defFilePath))
            {
                Directory.CreateDirectory(_defFilePath);
            }

            // Setting the radio group raises OnSelectedExportTypeChanged, which reloads the last
            // export date for that type.
            exportTypeRadioGroup.EditValue = _exportType;

            // Setup page ordering. According to example at:
            // http://support.divelements.co.uk/sgnetdn/forums/6/topics/124?page=1
            Wizard.SetPageOrder(introductionPage1, allOrSubsetPage, chooseFormatPage, progressPage, finishPage1);
        }

        /// <summary>
        /// Initialize text values.
        /// </summary>
        private void InitializeLocalizedText()
        {
            introductionPage1.Text = Localization.ExportWizard_title;
            label1.Text = Localization.ExportWizard_label1;
            allOrSubsetPage.Text = Localization.ExportWizard_allOrSubsetLabel;
            byCatalogButton.Properties.Caption = Localization.ExportWizard_byCatalogButton_Text;
            changesSinceButton.Properties.Caption = Localization.ExportWizard_changesSinceButton_Text;
            allButton.Properties.Caption = Localization.ExportWizard_allLabel;
            chooseFormatPage.Description = Localization.ExportWizard_SelectExportFormat_Description;
            chooseFormatPage.Text = Localization.ExportWizard_SelectExportFormat_Title;
            progressPage.Text = Localization.ExportWizard_progressPage_Text;
            label3.Text = Localization.ExportWizard_exportingLabel;
            finishPage1.FinishText = Localization.YourDataHasBeenExported;
            finishPage1.Text = Localization.ExportWizard_successLabel;
            finishPage1.ProceedText = Localization.ExportWizard_finishPage1_ProceedText;
            saveExportFileDialog.Filter = Localization.ExportWizard_FileFormatFilter_AllFiles;
            Text = Localization.ExportWizard_title;

            // Each lookup expects the designer to have added an item with that ExportType value; a
            // missing value leaves the item null and the description line throws.
            RadioGroupItem listingsRadioItem = exportTypeRadioGroup.Properties.Items.GetItemByValue(ExportType.Listings);
            RadioGroupItem wantsRadioItem = exportTypeRadioGroup.Properties.Items.GetItemByValue(ExportType.Wants);
            RadioGroupItem clientsRadioItem = exportTypeRadioGroup.Properties.Items.GetItemByValue(ExportType.Clients);
            RadioGroupItem catalogRadioItem = exportTypeRadioGroup.Properties.Items.GetItemByValue(ExportType.CatalogNames);
            RadioGroupItem invoicesRadioItem = exportTypeRadioGroup.Properties.Items.GetItemByValue(ExportType.Invoices);

            listingsRadioItem.Description = UserInterface.General_Listings;
            wantsRadioItem.Description = UserInterface.General_Wants;
            clientsRadioItem.Description = UserInterface.General_Clients;
            catalogRadioItem.Description = UserInterface.General_CatalogNames;
            invoicesRadioItem.Description = UserInterface.General_Invoices;

            wizard1.CancelText = Localization.Wizard_Cancel;
            wizard1.NextText = Localization.Wizard_Next;
            wizard1.PreviousText = Localization.Wizard_Back;
            wizard1.FinishText = Localization.Wizard_Finish;
            introductionPage1.ProceedText = Localization.Wizard_ProceedText;
        }

        /// <summary>
        /// Loads the list box with supported export formats.
        /// </summary>
        private void LoadFormatList()
        {
            // Both lists are cleared so returning to this page after changing the export type does
            // not leave formats from the previous type.
            _supportedFormats.Clear();
            formatList.Items.Clear();


            switch (_exportType)
            {
                case ExportType.Listings:
                    AddListingsExportFormats();
                    break;
                case ExportType.Wants:
                    AddWantsExportFormats();
                    break;
                case ExportType.Clients:
                    AddClientsExportFormats();
                    break;
                case ExportType.CatalogNames:
                    AddCatalogExportFormats();
                    break;
                case ExportType.Invoices:
                    AddInvoicesExportFormats();
                    break;
            }

            // ExportFormatItem must be comparable; the list shows formats in its sort order, not
            // in the order they were added.
            _supportedFormats.Sort(); //sort it by display name
            formatList.Items.AddRange(_supportedFormats.ToArray());
        }

        /// <summary>
        /// Add items to the format list.
        /// </summary>
        private void AddInvoicesExportFormats()
        {
            AddFormat(Localization.ExportWizard_Format_CommaDelimitedFile, ExportFileFormat.CommaDelimited);
            AddFormat(Localization.ExportWizard_Format_TabDelimitedFile, ExportFileFormat.TabDelimited);
            AddFormat(Localization.ExportWilzard_Format_TildeDelimitedFile, ExportFileFormat.TildeDelimited);
            AddFormat(Localization.ExportWilzard_Format_PipeDelimitedFile, ExportFileFormat.PipeDelimited);
        }

        /// <summary>
        /// Add items to the format list.
        /// </summary>
        private void AddCatalogExportFormats()
        {
            AddFormat(Localization.ExportWizard_Format_CommaDelimitedFile, ExportFileFormat.CommaDelimited);
            AddFormat(Localization.ExportWizard_Format_TabDelimitedFile, ExportFileFormat.TabDelimited);
            AddFormat(Localization.ExportWilzard_Format_TildeDelimitedFile, ExportFileFormat.TildeDelimited);
            AddFormat(Localization.ExportWilzard_Format_PipeDelimitedFile, ExportFileFormat.PipeDelimited);
        }

        /// <summary>
        /// Add items to the format list.
        /// </summary>
        private void AddClientsExportFormats()
        {
            AddFormat(Localization.ExportWizard_Format_CommaDelimitedFile, ExportFileFormat.CommaDelimited);
            AddFormat(Localization.ExportWizard_Format_TabDelimitedFile, ExportFileFormat.TabDelimited);
            AddFormat(Localization.ExportWilzard_Format_TildeDelimitedFile, ExportFileFormat.TildeDelimited);
            AddFormat(Localization.ExportWilzard_Format_PipeDelimitedFile, ExportFileFormat.PipeDelimited);
        }

        /// <summary>
        /// Add items to the format list.
        /// </summary>
        private void AddWantsExportFormats()
        {
            // Wants add one book-trade format before the delimited ones; listings add four.
            AddFormat(Localization.ImportWizard_Format_Homebase2, ExportFileFormat.Homebase23);
            AddFormat(Localization.ExportWizard_Format_CommaDelimitedFile, ExportFileFormat.CommaDelimited);
            AddFormat(Localization.ExportWizard_Format_TabDelimitedFile, ExportFileFormat.TabDelimited);
            AddFormat(Localization.ExportWilzard_Format_TildeDelimitedFile, ExportFileFormat.TildeDelimited);
            AddFormat(Localization.ExportWilzard_Format_PipeDelimitedFile, ExportFileFormat.PipeDelimited);
        }

        /// <summary>
        /// Add items to the format list.
        /// </summary>
        private void AddListingsExportFormats()
        {
            AddFormat(Localization.ImportWizard_Format_Homebase3Xml, ExportFileFormat.Homebase3);
            AddFormat(Localization.ImportWizard_Format_Homebase2, ExportFileFormat.Homebase23);
            AddFormat(Localization.ImportWizard_Format_AmazonBookLoader, ExportFileFormat.AmazonBookLoader);
            AddFormat(Localization.ImportWizard_Format_UIEE, ExportFileFormat.UIEE);
            AddFormat(Localization.ExportWizard_Format_CommaDelimitedFile, ExportFileFormat.CommaDelimited);
            AddFormat(Localization.ExportWizard_Format_TabDelimitedFile, ExportFileFormat.TabDelimited);
            AddFormat(Localization.ExportWilzard_Format_TildeDelimitedFile, ExportFileFormat.TildeDelimited);
            AddFormat(Localization.ExportWilzard_Format_PipeDelimitedFile, ExportFileFormat.PipeDelimited);
        }

        /// <summary>
        /// Add a format to the export formats
        /// </summary>
        /// <param name="displayName">the name shown to the user</param>
        /// <param name="exportFormat">export file format</param>
        private void AddFormat(string displayName, ExportFileFormat exportFormat)
        {
            _supportedFormats.Add(new ExportFormatItem(displayName, exportFormat));
        }

        #endregion Set Up

        #region All Or Subset Page

        /// <summary>
        /// All Or Subset page before display.
        /// </summary>
        private void allOrSubsetPage_BeforeDisplay(object sender, EventArgs e)
        {
            // Left empty for an export type with no case below, in which case the default name is
            // just the export folder.
            _fileName = "";
            switch (_exportType)
            {
                case ExportType.Listings:
                    // Default name is a type prefix plus local time to the minute, e.g. an export
                    // of listings at 14:05 on 3 March 2021 gives "LI202103031405"; two exports of
                    // the same type in the same minute get the same default name.
                    _fileName = string.Format("LI{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
                    break;
                case ExportType.Wants:
                    _fileName = string.Format("WA{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
                    break;
                case ExportType.Clients:
                    _fileName = string.Format("CL{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
                    break;
                case ExportType.CatalogNames:
                    _fileName = string.Format("CA{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
                    break;
                case ExportType.Invoices:
                    _fileName = string.Format("IN{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
                    break;
            }
            // The default file lives in the export folder created by the constructor.
            _fileName = Path.Combine(_defFilePath, _fileName);

            // Reset to "all" on each visit; because the three check edits share RadioGroupIndex 1,
            // checking one unchecks the others and the handlers below update _setup.FilterType.
            allButton.Checked = true;
            changesSinceButton.Checked = false;
            byCatalogButton.Checked = false;

            // A stored date with year 1 is DateTime's default, meaning no usable last export date;
            // today is shown instead.
            if (_lastExportDate.Year > 1)
            {
                dateEdit1.DateTime = _lastExportDate;
            }
            else
            {
                dateEdit1.DateTime = DateTime.Now;
            }

            // Make sure export by catalog is turned off if not exporting listings.
            if (_exportType == ExportType.Listings)
            {
                byCatalogButton.Enabled = true;
                byCatalogButton.Visible = true;
                catalogListBox.Enabled = true;
                catalogListBox.Visible = true;
            }
            else
            {
                byCatalogButton.Enabled = false;
                byCatalogButton.Visible = false;
                catalogListBox.Enabled = false;
                catalogListBox.Visible = false;
            }


            // The catalog list is filled even when it is hidden for non-listing exports; only
            // root-level catalog items are offered.
            var catalogList = HomeBaseApp.Model.Lists.CatalogList;
            ReadOnlyCollection<LookupListItem> rootNodes = HomeBaseApp.Model.Lists.GetRootLevelItems(catalogList);
            catalogListBox.DataSource = rootNodes;
            catalogListBox.DisplayMember = "Label";
        }

        /// <summary>
        /// Sets the enabled/disabled state of the controls.
        /// </summary>
        private void SetButtonStates()
        {
            byCatalogButton.Enabled = IsExportingListings();
            byCatalogButton.Visible = IsExportingListings();
            // The list can only be used while "by catalog" is chosen, and only for listings.
            catalogListBox.Enabled = IsExportingListings() && byCatalogButton.Checked;
            catalogListBox.Visible = IsExportingListings();
            // The date only matters for the "changes since" filter.
            dateEdit1.Enabled = changesSinceButton.Checked;
        }

        /// <summary>
        /// Be sure to export everything.
        /// </summary>
        private void allButton_CheckedChanged(object sender, EventArgs e)
        {
            if (allButton.Checked)
            {
                _setup.FilterType = ExportFilterType.All;
            }
            SetButtonStates();
        }

        /// <summary>
        /// Export only records which are changed since the date specified by the user,
        /// which defaults to the last export date of the current export type.
        /// </summary>
        private void changesSinceButton_CheckedChanged(object sender, EventArgs e)
        {
            // The date is copied into _setup here and again on every date edit, so the setup holds
            // the current date whichever control changes last.
            if (changesSinceButton.Checked)
            {
                _changedSinceDate = dateEdit1.DateTime;
                _setup.ChangedSinceDate = _changedSinceDate;
                _setup.FilterType = ExportFilterType.ByDate;
            }
            SetButtonStates();
        }

        /// <summary>
        /// When user enters a new date, remember it.
        /// </summary>
        private void dateEdit1_EditValueChanged(object sender, EventArgs e)
        {
            _changedSinceDate = dateEdit1.DateTime;
            _setup.ChangedSinceDate = _changedSinceDate;
        }

        /// <summary>
        /// If the user wants to export by catalog, we must configure the setup
        /// to act that way.
        /// </summary>
        private void byCatalogButton_CheckedChanged(object sender, EventArgs e)
        {
            if (byCatalogButton.Checked)
            {
                // The catalog set is rebuilt from the current selection rather than added to, so
                // deselected catalogs drop out.
                _setup.ClearCatalogs();
                BaseListBoxControl.SelectedItemCollection selectedCatalogs = catalogListBox.SelectedItems;
                foreach (LookupListItem i in selectedCatalogs)
                {
                    _setup.AddCatalog(i.Oid);
                }
                _setup.FilterType = ExportFilterType.ByCatalog;
            }
            SetButtonStates();
        }

        /// <summary>
        /// The user won't always click the "byCatalog" button. So we also have to
        /// listen to the list to see if the user selects a new item in the list to export.
        /// </summary>
        private void catalogListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes count only while "by catalog" is chosen; otherwise the chosen
            // catalogs are picked up when that button is checked.
            if (byCatalogButton.Checked)
            {
                _setup.ClearCatalogs();
                BaseListBoxControl.SelectedItemCollection selectedCatalogs = catalogListBox.SelectedItems;
                foreach (LookupListItem i in selectedCatalogs)
                {
                    _setup.AddCatalog(i.Oid);
                }
                _setup.FilterType = ExportFilterType.ByCatalog;
            }
            SetButtonStates();
        }

        #endregion All Or Subset Page

        #region Choose Format Page

        /// <summary>
        /// Gets a formatted ExtensionFilter string for the file save dialog.
        /// </summary>
        /// <returns></returns>
        private string GetFileFormatFilter()
        {
            switch (_exportFileFormat)
            {
                case ExportFileFormat.Homebase23:
                    return Localization.ExportWizard_FileFormatFilter_HomeBase2File;
                case ExportFileFormat.TabDelimited:
                    return Localization.ExportWizard_FileFormatFilter_TabDelimitedFile;
                case ExportFileFormat.CommaDelimited:
                    return Localization.ExportWizard_FileFormatFilter_CommaDelimitedFile;
                case ExportFileFormat.UIEE:
                    return Localization.ExportWizard_FileFormatFilter_UIEEFile;
                case ExportFileFormat.Homebase3:
                    return Localization.ExportWizard_FileFormatFilter_HomeBase3File;
                case ExportFileFormat.AmazonBookLoader:
                    // A fixed filter instead of a localized one; the tilde and pipe formats fall
                    // through to the all-files filter.
                    return "Text File|*.txt";
            }
            return Localization.ExportWizard_FileFormatFilter_AllFiles;
        }

        #endregion Choose Format Page

        #region Progress Page

        /// <summary>
        /// Progress page before display.
        /// </summary>
        private void progressPage_BeforeDisplay(object sender, EventArgs e)
        {
            // Copy the path chosen in the save dialog; the worker writes to _exportFileLocation,
            // and _fileName is replaced with a fresh default each time the subset page is shown
            // again.
            _exportFileLocation = _fileName;
            log.Debug("Exporting Records");

            // Both directions stay locked until the worker completes, which keeps the user from
            // starting a second RunWorkerAsync while the worker is busy.
            progressPage.AllowMoveNext = false;
            progressPage.AllowMovePrevious = false;

            _exportFileWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread, so the progress bar can be set directly; the percentage is
        /// expected in the bar's 0 to 100 range.
        /// </summary>
        private void OnExportFileWorkerProgessChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            exportProgressBar.Position = e.ProgressPercentage;
        }

        private void OnExportFileWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Nothing to update once the wizard has been cancelled and the form disposed.
            if (IsDisposed)
            {
                return;
            }
            // A failed export stays on the progress page with Back enabled; otherwise completion
            // advances to the finish page.
            if (e.Error != null)
            {
                log.Error("Export failed", e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                progressPage.AllowMovePrevious = true;
                return;
            }
            progressPage.NextPage = finishPage1;
            progressPage.AllowMoveNext = true;
            progressPage.AllowMovePrevious = true;
            wizard1.GoNext();
        }

        private void OnExportFileWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            HomeBaseApp.Model.ExportStatistics.StartExportSession(_exportFileFormat, _fileName);
            _setup.SetExportWorkerThread((BackgroundWorkerHB) sender);
            switch (_exportType)
            {
                case ExportType.Listings:
                    _setup.exportBooksToFile(_exportFileLocation);
                    // The last export date is stamped with the time the export finished, not when
                    // it started, so a record changed during a long export may fall before the
                    // stored date and be skipped by the next "changes since" export.
                    HomeBaseApp.Model.Settings.SetDateSetting("export.lastexportdate.listings", DateTime.Now);
                    break;
                case ExportType.Wants:
                    _setup.exportWantsToFile(_exportFileLocation);
                    HomeBaseApp.Model.Settings.SetDateSetting("export.lastexportdate.wants", DateTime.Now);
                    break;
                case ExportType.Clients:
                    _setup.exportClientsToFile(_exportFileLocation);
                    HomeBaseApp.Model.Settings.SetDateSetting("export.lastexportdate.clients", DateTime.Now);
                    break;
                case ExportType.CatalogNames:
                    _setup.exportCatalogsToFile(_exportFileLocation);
                    HomeBaseApp.Model.Settings.SetDateSetting("export.lastexportdate.catalogs", DateTime.Now);
                    break;
                case ExportType.Invoices:
                    _setup.exportInvoicesToFile(_exportFileLocation);
                    HomeBaseApp.Model.Settings.SetDateSetting("export.lastexportdate.invoices", DateTime.Now);
                    break;
            }
        }

        #endregion Progress Page

        #region Wizard Global Handlers

        /// <summary>
        /// User has cancelled out of the wizard.
        /// </summary>
        private void wizard1_Cancel(object sender, EventArgs e)
        {
            // A running export is asked to stop before the form goes away.
            if (_exportFileWorker.IsBusy)
            {
                _exportFileWorker.CancelAsync();
            }
            // Dispose runs before Close; after disposal the form's controls are no longer usable.
            Dispose();
            Close();
        }

        #endregion Wizard Global Handlers

        /// <summary>
        /// Return true if exporting listings. Else, false.
        /// </summary>
        /// <returns></returns>
        private bool IsExportingListings()
        {
            return _exportType == ExportType.Listings;
        }

        /// <summary>
        /// Event handler for when the user changes the export type.
        /// </summary>
        private void OnSelectedExportTypeChanged(object sender, EventArgs e)
        {
            // The radio group items hold ExportType values, so the cast is valid for every item
            // the designer adds.
            ExportType newExportType = (ExportType) exportTypeRadioGroup.EditValue;
            _exportType = newExportType;

            // Refreshes the default date for the "changes since" filter so it shows the last
            // export of the newly chosen type.
            SetLastExportDateBasedOnType();
        }

        /// <summary>
        /// Sets the date used for "last export date" for determining which
        /// items should go in the export. This is based on the current
        /// export type.
        /// </summary>
        private void SetLastExportDateBasedOnType()
        {
            // Also serves as the fallback when a setting is missing, so the date shown is then the
            // current time.
            DateTime lastExportDate = DateTime.Now;
            switch (_exportType)
            {
                case ExportType.Listings:
                    lastExportDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault("export.lastexportdate.listings", DateTime.Now);
                    break;
                case ExportType.Wants:
                    lastExportDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault("export.lastexportdate.wants", DateTime.Now);
                    break;
                case ExportType.Clients:
                    lastExportDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault("export.lastexportdate.clients", DateTime.Now);
                    break;
                case ExportType.CatalogNames:
                    lastExportDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault("export.lastexportdate.catalogs", DateTime.Now);
                    break;
                case ExportType.Invoices:
                    lastExportDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault("export.lastexportdate.invoices", DateTime.Now);
                    break;
            }
            _lastExportDate = lastExportDate;
        }

        /// <summary>
        /// Event handler for before display of the export file formats page.
        /// </summary>
        private void OnBeforeExportFormatDisplay(object sender, EventArgs e)
        {
            // Next stays disabled until a format is selected; selecting index 0 below raises the
            // selection change that enables it.
            chooseFormatPage.AllowMoveNext = false;

            // The list is rebuilt on every visit because the export type may have changed on the
            // first page since the last visit.
            LoadFormatList();

            // After a rebuild the selection is normally empty, so the first sorted format is
            // chosen by default; with no formats Next stays disabled.
            if (formatList.SelectedItem == null)
            {
                if (formatList.Items.Count > 0)
                {
                    formatList.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Event handler for the before move next event - prepare to move to the next
        /// step, which is the export.
        /// </summary>
        private void chooseFormatPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            saveExportFileDialog.InitialDirectory = _defFilePath;
            saveExportFileDialog.FileName = _fileName;
            // The filter depends on _exportFileFormat, which OnFormatListSelectedIndexChanged
            // keeps in step with the list selection.
            saveExportFileDialog.Filter = GetFileFormatFilter();
            DialogResult result = saveExportFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                saveExportFileDialog.Dispose();
                chooseFormatPage.NextPage = progressPage;
            }
            else
            {
                saveExportFileDialog.Dispose();
                e.Cancel = true;
                return;
            }

            // Only reached when the dialog returned OK, so this is the full path the user
            // confirmed, which may differ from the timestamped default.
            _fileName = saveExportFileDialog.FileName;

            // The format is read from the list again rather than trusted from _exportFileFormat,
            // because the dialog filter above was built from whatever the selection change last
            // stored.
            ExportFormatItem format = formatList.SelectedItem as ExportFormatItem;

            if (format == null)
            {
                e.Cancel = true;
            }
            else
            {
                _exportFileFormat = format.ExportFormat;
                _setup.setFormatFile(format);
            }
        }

        /// <summary>
        /// Event handler for the format list's selected item changed. It's only interesting
        /// for the UX as it updates the Next button to be enabled when an item is selected.
        /// </summary>
        private void OnFormatListSelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps _exportFileFormat in step with the selection so the save dialog filter
            // matches; clearing the selection leaves the last format and the Next state as they
            // were.
            ExportFormatItem format = formatList.SelectedItem as ExportFormatItem;
            if (format != null)
            {
                _exportFileFormat = format.ExportFormat;
                chooseFormatPage.AllowMoveNext = true;
            }
        }
    }
}
