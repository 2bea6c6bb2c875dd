/*
 * Runs a multi-page import wizard that brings book data into the application in one of three ways:
 * migrating a HomeBase 2.3 data file, importing listings or wants from a known or custom-delimited
 * file, or skipping the import altogether. Page order is not fixed: BeforeDisplay and
 * BeforeMoveNext handlers rewrite NextPage and PreviousPage as choices are made. Three background
 * workers do the heavy work, and each relays progress to a progress bar. One reads the HomeBase
 * 2.3 file, one reads other files through an IFileReader from FileReaderFactory, and one runs the
 * import through record converters or import helpers. The pages share _importFileType,
 * _importType, _fileReader, _importHelper (source file, ID and purge flags) and
 * _listItemMappingHelper (lookup lists). A file must be read, leaving _fileReader set, before the
 * merge page copies its lookup lists and before the import converts its FileData.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Divelements.WizardFramework;
using HomeBase.UI.LookupLists;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.Utilities.FileEncoding;
using HomeBase.Conversion.Import;
using HomeBase.Conversion.Import.Converters;
using HomeBase.Conversion.Import.Converters.Clients;
using HomeBase.Conversion.Import.Converters.Invoices;
using HomeBase.Conversion.Import.Converters.Listings;
using HomeBase.Conversion.Import.Converters.Wants;
using HomeBase.Conversion.Import.Readers;
using HomeBase.Properties;

namespace HomeBase.Conversion.ImportWizard
{
    /// <summary>
    /// The form hosts a single Wizard control. Its pages are built in InitializeComponent, and the
    /// event handlers in this class drive routing and background work between them.
    /// </summary>
    public class ImportWizardForm : XtraForm
    {
        #region Private Members
        /// <summary>
        /// One logger shared by all instances. It records missing files, read failures and import
        /// exceptions.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof (ImportWizardForm));

        #region String Variables

        /// <summary>
        /// Set only by the Browse button on the file-to-import page. Reading and importing use
        /// _importHelper.SourceFile, which gets the same value here and from the text box handler.
        /// </summary>
        private string _importFileName;
        /// <summary>
        /// Backing field for SelectedHB2DataFile. The constructor sets it to empty so that
        /// HBFileLocationPage tries the default location the first time it is shown.
        /// </summary>
        private string _selectedHB2DataFile;

        #endregion

        #region Field Attributes
        // String Key: Field Header; String Value: DB Field to Map To
        private readonly Dictionary<string, string> _mappedFieldHeaders = new Dictionary<string, string>();

        // List of Key Values = Field Headers For A Custom File
        private readonly List<string> _fieldHeaders = new List<string>();

        #endregion

        #region File Type & Import Format Attributes
        /// <summary>
        /// Chooses which reader and which importer the workers use. It starts as
        /// Homebase23DataFile, is changed by the format radios and list, and is forced back to
        /// Homebase23DataFile whenever the HomeBase file page is displayed.
        /// </summary>
        private ImportFileType _importFileType;
        /// <summary>
        /// The kind of record being imported. It selects the field list on the custom mapping page,
        /// the formats offered in the format list, and what the reader and converter factories
        /// return. It stays NotDefined until a data type is picked on the other-file-type page.
        /// </summary>
        private ImportType _importType;
        /// <summary>
        /// The choice made on the introduction page. Beyond routing, only the finish page reads it,
        /// to swap in the no-import message.
        /// </summary>
        private InitialImportType _initialImportType;

        /// <summary>
        /// When true, the first line of a custom file holds header names and mappings are keyed by
        /// header text. When false, mappings are keyed by zero-based column position written as a
        /// string.
        /// </summary>
        private bool _useFieldHeaders;
        /// <summary>
        /// Holds either a literal delimiter character or the token "[TAB]". Every place that splits
        /// lines translates the token to "\t" first, so any new delimiter option must keep that
        /// translation in mind.
        /// </summary>
        private string _delimiter;

        /// <summary>
        /// Rebuilt from scratch each time the format page is shown, so it always matches the
        /// current _importType.
        /// </summary>
        private readonly List<ImportFormatItem> _supportedFormats = new List<ImportFormatItem>();
        #endregion

        #region Helpers 

        /// <summary>
        /// Shared state between pages and workers: the source file path, the generate-IDs flag and
        /// the purge flag. It also removes its temporary files when the form closes.
        /// </summary>
        private readonly ImportWizardHelper _importHelper = new ImportWizardHelper();
        /// <summary>
        /// Receives the lookup lists (bindings, conditions, editions and so on) from the file
        /// reader. It pre-maps them, lets the mapping pages edit them, and then passes them to
        /// whichever importer runs.
        /// </summary>
        private readonly ImportListItemMappingHelper _listItemMappingHelper;
        #endregion

        #region BackgroundWorkers 
        /// <summary>
        /// The only worker that supports cancellation. The wizard's Cancel handler waits for it to
        /// stop before closing the form.
        /// </summary>
        private BackgroundWorkerHB _importFileWorker;

        /// <summary>
        /// Reads the HomeBase 2.3 data file while HBFileLocationPage2 is shown.
        /// </summary>
        private BackgroundWorkerHB _readHB2FileWorker;
        /// <summary>
        /// Shared by the known-format reading page and the custom-format reading page. For that
        /// reason its progress handler updates both pages' bars.
        /// </summary>
        private BackgroundWorkerHB _readFileWorker;

        #endregion

        #region Reader & Converter Attributes

        /// <summary>
        /// Assigned on the read worker's thread and later used on the UI thread and by the import
        /// worker. It stays null when a factory returns no reader, and keeps its previous value
        /// when the read step does not replace it.
        /// </summary>
        private IFileReader _fileReader;
        /// <summary>
        /// The converter chosen for the current import, kept in a field only for the duration of
        /// ImportData or ImportCustomData.
        /// </summary>
        private RecordConverter _recordConverter;

        #endregion

        // Custom Format Variables
        private DataTable _dataTable = null;

        /// <summary>
        /// Choices for the custom mapping grid's combo box. Each entry pairs a localized display
        /// name with a mapped field name. After sorting, a skip entry with an empty mapped field is
        /// inserted at the front.
        /// </summary>
        private readonly List<DisplayableFieldMapping> _bookFields = new List<DisplayableFieldMapping>();

        /// <summary>
        /// Container created in InitializeComponent. It owns the tooltip controller and is disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Designer Generated Controls
        //After making changes to the designer, you *must* recheck these!!
        private Divelements.WizardFramework.IntroductionPage introductionPage1;
        private Divelements.WizardFramework.FinishPage finishPage1;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private System.Windows.Forms.OpenFileDialog importFileChooser;
        private DevExpress.XtraEditors.TextEdit importFileTextBox;
        private DevExpress.XtraEditors.LabelControl convertingLabel;
        private System.Windows.Forms.OpenFileDialog hbdataLocationChooser;
        private Divelements.WizardFramework.Wizard wizard;
        private Divelements.WizardFramework.WizardPage HBFileLocationPage;
        private LabelControl label8;
        private SimpleButton HBDFileBrowseButton;
        private TextEdit HBFileLocationText;
        private ProgressBarControl fileProgressBar;
        private LabelControl label13;
        private CheckEdit fileIDsButton;
        private CheckEdit newIDsButton;
        private LabelControl label14;
        private WizardPage mergeorzapPage;
        private LabelControl label15;
        private CheckEdit purgeNoButton;
        private CheckEdit purgeYesButton;
        private LabelControl label16;
        private WizardPage IDsChoicePage;
        private WizardPage HBFileLocationPage2;
        private LabelControl label1;
        private LabelControl label18;
        private TextEdit HBFileLocationText2;
        private SimpleButton HBDFileBrowseButton2;
        private LabelControl label21;
        private ProgressBarControl fileReadHBProgressBar;
        private WizardPage optionConfirmationPage;
        private LabelControl resultLabel;
        private LabelControl label3;
        private ProgressBarControl fileReadProgressBar;
        private LabelControl label22;
        private ProgressBarControl importFileProgressBar;
        private WizardPage optionConfImportPage;
        private WizardPage MapBindingPage;
        private WizardPage mapJacketConditionPage;
        private WizardPage mapEditionPage;
        private DevExpress.XtraEditors.ListBoxControl formatList;
        private LabelControl label4;
        private CheckEdit knownFormatButton;
        private CheckEdit customFormatButton;
        private WizardPage filetoImportPage;
        private WizardPage formatPage2;
        private WizardPage formattoImportPage;
        private WizardPage mapBookConditionPage;
        private WizardPage mapPrintingPage;
        private WizardPage mapSignaturePage;
        private LabelControl label41;
        private CheckEdit fieldHeadersNo;
        private CheckEdit fieldHeadersYes;
        private CheckEdit tabDelimButton;
        private CheckEdit tildeDelimButton;
        private LabelControl label42;
        private LabelControl fieldOrderLabel;
        private WizardPage CustomFormatPage1_FirstRowFieldHeaders;
        private WizardPage CustomFormatPage2_FieldDelimiter;
        private WizardPage CustomFormatPage3_MapFields;
        private WizardPage CustomFormatPage4_ReadingFile;
        private LabelControl label44;
        private ProgressBarControl customFormatReadProgress;
        private LabelControl label45;
        private GridView gridView11;
        private DevExpress.XtraGrid.GridControl customFormatGrid;
        private DevExpress.XtraGrid.GridControl dataOptionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView18;
        private GridColumn dataActionsActionColumn;
        private GridColumn dataActionsActionToPerformColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemActionColumnEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemActionToPerformColumnEdit;
        private DataSet importOptionsDataSet;
        private DataTable importActionsTable;
        private DataColumn actionColumn;
        private DataColumn actionToPerformColumn;
        private DevExpress.XtraGrid.GridControl dataOptionsImporting;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView19;
        private GridColumn dataActionsActionColumnImporting;
        private GridColumn dataActionsActionToPerformColumnImporting;

        private CheckEdit pipeDelimButton;
        private LabelControl importingLabel;
        private RadioGroup initialImportTypeRadioGroup;
        private CheckEdit commaDelimButton;
        private WizardPage importFromOtherFileTypePage;
        private RadioGroup otherDataTypeToImportRadioGroup;

        /// <summary>
        /// One mapping control per lookup list. Each is initialized in its page's BeforeDisplay
        /// with the application's list and the list read from the file.
        /// </summary>
        private LookupListMappingControl bindingListMappingControl;
        private LookupListMappingControl bookConditionMappingControl;
        private LookupListMappingControl jacketConditionMappingControl;
        private LookupListMappingControl editionMappingControl;
        private LookupListMappingControl printingMappingControl;
        private LookupListMappingControl signatureMappingControl;
        private LabelControl fileEncodingLabel;
        private LookUpEdit fileEncodingDropDown;
        private LabelControl fileEncodingWhatsThisLbl;
        private DefaultToolTipController toolTipController;
        #endregion

        #region Constructor
        /// <summary>
        /// Sets up the HomeBase 2.3 migration path as the default route, with tab delimiter and no
        /// header row. The localization and worker setup must follow InitializeComponent because
        /// they use the controls it creates.
        /// </summary>
        public ImportWizardForm()
        {
            InitializeComponent();
            InitializeLocalizedText();
            InitializeWorkers();
            //set default properties
            SelectedHB2DataFile = "";
            _importFileType = ImportFileType.Homebase23DataFile;
            _importType = ImportType.HomeBase23;
            _useFieldHeaders = false;
            _delimiter = "[TAB]";
            _listItemMappingHelper = new ImportListItemMappingHelper();
            // Replaces the designer's link to the other-file-type page.
            // OnImportFileTypeRadioChanged sets the real target once an option is chosen.
            introductionPage1.NextPage = HBFileLocationPage;
            HBFileLocationPage.PreviousPage = introductionPage1;
            // Next stays disabled on both selection pages until a radio item is picked. The radio
            // handlers turn it back on.
            introductionPage1.AllowMoveNext = false;
            importFromOtherFileTypePage.AllowMoveNext = false;
            this.FormClosing += OnImportWizardFormClositng;
            // Each system encoding is wrapped for display, then sorted by display name. The
            // dropdown's ValueMember is Name, so OnImportFileTextBoxChanged later selects an entry
            // by assigning its Name to EditValue.
            var encodings = new List<DisplayableEncoding>();
            var tempEncodingList = Encoding.GetEncodings();
            foreach (var encoding in tempEncodingList)
            {
                encodings.Add(new DisplayableEncoding(encoding.GetEncoding()));
            }

            encodings.Sort((en1, en2) => en1.DisplayName.CompareTo(en2.DisplayName));
            fileEncodingDropDown.Properties.DataSource = encodings;
        }

        #endregion

        #region Private Properties

        private string SelectedHB2DataFile
        {
            get { return _selectedHB2DataFile; }
            set { _selectedHB2DataFile = value; }
        }

        #endregion

        #region Form/Page Events
        /// <summary>
        /// Runs however the form closes, whether through Cancel, Finish or the window frame, so
        /// temporary files are always handed to the helper for cleanup.
        /// </summary>
        private void OnImportWizardFormClositng(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            _importHelper.CleanupTemporaryFiles();
        }

        /// <summary>
        /// Overwrites the designer's literal texts with resource strings. Most of the designer
        /// captions are placeholders that this method replaces.
        /// </summary>
        private void InitializeLocalizedText()
        {
            //Main Form
            this.Text = Localization.ImportWizard_title;

            //Wizard Button Text
            wizard.CancelText = Localization.Wizard_Cancel;
            wizard.NextText = Localization.Wizard_Next;
            wizard.PreviousText = Localization.Wizard_Back;
            wizard.FinishText = Localization.Wizard_Finish;

            // Introduction
            introductionPage1.ProceedText = Localization.Wizard_ProceedText;
            introductionPage1.Text = Localization.ImportWizard_title;
            introductionPage1.IntroductionText = Localization.ImportWizard_IntroductionText;
            // Radio items are found by the enum value stored in the designer's RadioGroupItem, so
            // those designer values must stay in step with the values looked up here.
            RadioGroupItem importOptionOtherFileTypeItem = initialImportTypeRadioGroup.Properties.Items.GetItemByValue(InitialImportType.OtherFileType);
            importOptionOtherFileTypeItem.Description = Localization.ImportWizard_ImportOtherFileType;
            RadioGroupItem importOptionMigrate2DataItem = initialImportTypeRadioGroup.Properties.Items.GetItemByValue(InitialImportType.MigrateFromHB2);
            importOptionMigrate2DataItem.Description = Localization.ImportWizard_MigrateFromHomebase2;
            RadioGroupItem importOptionNoFileItem = initialImportTypeRadioGroup.Properties.Items.GetItemByValue(InitialImportType.NoImportFile);
            importOptionNoFileItem.Description = Localization.ImportWizard_NoImportFile;

            // DataTypeToImport
            RadioGroupItem importFromListingsItem = otherDataTypeToImportRadioGroup.Properties.Items.GetItemByValue(ImportType.Listings);
            importFromListingsItem.Description = Localization.ImportWizard_ImportListings;
            RadioGroupItem importFromWantsItem = otherDataTypeToImportRadioGroup.Properties.Items.GetItemByValue(ImportType.Wants);
            importFromWantsItem.Description = Localization.ImportWizard_ImportWants;
            importFromOtherFileTypePage.Description = Localization.ImportWizard_ImportFromOtherFileType_Description;
            importFromOtherFileTypePage.Text = Localization.ImportWizard_ImportFromOtherFileType_Text;


            //Custom Format Page 4
            CustomFormatPage4_ReadingFile.Text = Localization.ImportWizard_CustomFormatPage_Text;
            label44.Text = Localization.ImportWizard_validationLabel;

            //Custom Format Page 3
            CustomFormatPage3_MapFields.Description = Localization.ImportWizard_FieldOrderPage_Description;
            CustomFormatPage3_MapFields.Text = Localization.ImportWizard_CustomFormatPage_Text;
            fieldOrderLabel.Text = Localization.ImportWizard_fieldOrderLabel;

            // Custom Format Page 2
            CustomFormatPage2_FieldDelimiter.Description = Localization.ImportWizard_CustomFormat_Delimiter;
            CustomFormatPage2_FieldDelimiter.Text = Localization.ImportWizard_CustomFormatPage_Text;
            tabDelimButton.Properties.Caption = Localization.ImportWizard_tabDelimButton;
            pipeDelimButton.Properties.Caption = Localization.ImportWizard_pipDelimButton;
            tildeDelimButton.Properties.Caption = Localization.ImportWizard_tildeDelimButton;
            commaDelimButton.Properties.Caption = Localization.ImportWizard_commaDelimButton;

            label42.Text = Localization.ImportWizard_label42;

            //Custom Page 1
            label41.Text = Localization.ImportWizard_label41;
            CustomFormatPage1_FirstRowFieldHeaders.Text = Localization.ImportWizard_CustomFormatPage_Text;
            fieldHeadersYes.Properties.Caption = Localization.ImportWizard_yesLabel;
            fieldHeadersNo.Properties.Caption = Localization.ImportWizard_noLabel;


            //Signature Mappings
            signatureMappingControl.GroupText = UserInterface.ListItemMapping_Attributes_Signature;
            mapSignaturePage.Description = UserInterface.ListItemMapping_Attributes_MappingDescription;
            // The mapping pages keep their heading empty and show their instructions through
            // Description and the control's group text.
            mapSignaturePage.Text = "";

            //Printing Mappings
            printingMappingControl.GroupText = UserInterface.ListItemMapping_Attributes_Printing;
            mapPrintingPage.Description = UserInterface.ListItemMapping_Attributes_MappingDescription;
            mapPrintingPage.Text = "";

            //Edition Mappings
            editionMappingControl.GroupText = UserInterface.ListItemMapping_Attributes_Edition;
            mapEditionPage.Description = UserInterface.ListItemMapping_Attributes_MappingDescription;
            mapEditionPage.Text = "";

            //Jacket Condition Mappings
            jacketConditionMappingControl.GroupText = UserInterface.ListItemMapping_Attributes_JacketCondition;
            mapJacketConditionPage.Description = UserInterface.ListItemMapping_Attributes_MappingDescription;
            mapJacketConditionPage.Text = "";

            //Book Condition Mappings
            bookConditionMappingControl.GroupText = UserInterface.ListItemMapping_Attributes_BookCondition;
            mapBookConditionPage.Description = UserInterface.ListItemMapping_Attributes_MappingDescription;
            mapBookConditionPage.Text = "";

            //Binding Mappings
            bindingListMappingControl.GroupText = UserInterface.ListItemMapping_Attributes_Binding;
            MapBindingPage.Description = UserInterface.ListItemMapping_Attributes_MappingDescription;
            MapBindingPage.Text = "";

            // IDs Choice Page
            IDsChoicePage.Text = Localization.ImportWizard_DataOptionsLabel;// bold text
            newIDsButton.Properties.Caption = Localization.ImportWizard_newIDsButton_Text;
            fileIDsButton.Properties.Caption = Localization.ImportWizard_fileIDsButton_Text;
            label14.Text = Localization.ImportWizard_label14;// caution text

            // Purge Book Inventory
            mergeorzapPage.Text = Localization.ImportWizard_DataOptionsLabel;// bold text
            purgeYesButton.Properties.Caption = Localization.ImportWizard_purgeYesButton_Text;
            purgeNoButton.Properties.Caption = Localization.ImportWizard_purgeNoButton_Text;
            label16.Text = Localization.ImportWizard_label16;// caution text
            label15.Text = Localization.ImportWizard_label15;// Existing Homebase Listing count

            //Action Confirmation Page
            optionConfirmationPage.Text = Localization.ImportWizard_ActionconfirmationText;
            label45.Text = Localization.ImportWizard_label45; //"To change these actions, Click "Back" and choose "Custom."  To continue with these actions, click "Next."";
            label21.Text = Localization.ImportWizard_ActionconfirmationText;

            //Action Columns
            dataActionsActionColumn.Caption = Localization.ImportWizard_DataOptions_Action;
            dataActionsActionToPerformColumn.Caption = Localization.ImportWizard_DataOptions_ActionToOccur;
            dataActionsActionColumnImporting.Caption = Localization.ImportWizard_DataOptions_Action;
            dataActionsActionToPerformColumnImporting.Caption = Localization.ImportWizard_DataOptions_ActionToOccur;

            // Importing Confirmation
            optionConfImportPage.Text = Localization.ImportWizard_ImportConfirmationText;
            importingLabel.Text = Localization.ImportWizard_importingLabel;

            // File Location Page
            HBFileLocationPage.Text = Localization.ImportWizard_HBFileLocationPage_Text; // entire page
            label8.Text = Localization.ImportWizard_HBFileSelectLabel;
            HBDFileBrowseButton.Text = Localization.ImportWizard_browseButtonText;

            // File Location Page - reading file
            HBFileLocationPage2.Text = Localization.ImportWizard_HBFileLocationPage_Text; // entire page
            label1.Text = Localization.ImportWizard_readingLabel;
            HBDFileBrowseButton2.Text = Localization.ImportWizard_browseButtonText;
            label18.Text = Localization.ImportWizard_HBFileSelectLabel;

            // Page Format Page - page is hidden
            formatPage2.Text = Localization.ImportWizard_formatPage_Text; // entire page
            label3.Text = Localization.ImportWizard_readingLabel;
            label13.Text = Localization.ImportWizard_label13; // "Reading..."

            // File to Import Page
            filetoImportPage.Text = Localization.ImportWizard_filetoImportPage_Text; // entire page;
            browseButton.Text = Localization.ImportWizard_browseButtonText;
            label6.Text = Localization.ImportWizard_selectLabel; // Select a file text

            // File Encoding Label, Dropdown (LookupEdit), & 'WhatsThis' hyperlink
            fileEncodingLabel.Text = Localization.ImportWizard_FileEncoding;
            // Columns are rebuilt with localized captions. The field names DisplayName and Name
            // must match DisplayableEncoding's properties and the DisplayMember and ValueMember
            // set in the designer.
            fileEncodingDropDown.Properties.Columns.Clear();
            fileEncodingDropDown.Properties.Columns.AddRange(new[] { new LookUpColumnInfo("DisplayName", Localization.ImportWizard_FileEncoding_Name, 100), new LookUpColumnInfo("Name", Localization.ImportWizard_FileEncoding_WebName, 100) });
            fileEncodingWhatsThisLbl.Text = Localization.ImportWizard_FileEncoding_WhatsThis;
            fileEncodingWhatsThisLbl.ToolTipTitle = Localization.ImportWizard_FileEncoding;
            fileEncodingWhatsThisLbl.ToolTip = Localization.ImportWizard_FileEncoding_HelpText;

            // Format To Import Page
            formattoImportPage.Text = Localization.ImportWizard_formatPage_Text; // entire page;
            customFormatButton.Properties.Caption = Localization.ImportWizard_customFormatButton_Text; // Custom Format
            knownFormatButton.Properties.Caption = Localization.ImportWizard_knownFormatButton_Text; // Known format
            label4.Text = Localization.ImportWizard_fileFormatLabel; // "The file format is:"

            // Finish Page
            finishPage1.FinishText = Localization.ImportWizard_finishPage1_FinishText;
            finishPage1.ProceedText = Localization.ImportWizard_finishPage1_ProceedText;
            finishPage1.Text = Localization.ImportWizard_finishPage1_Text;
        }

        /// <summary>
        /// Creates the three workers and binds their DoWork, ProgressChanged and RunWorkerCompleted
        /// handlers. Only the import worker accepts cancellation, and all three report progress.
        /// </summary>
        private void InitializeWorkers()
        {
            _importFileWorker = new BackgroundWorkerHB();
            _importFileWorker.WorkerReportsProgress = true;
            _importFileWorker.WorkerSupportsCancellation = true;
            _importFileWorker.DoWork += OnImportFileWorkerDoWork;
            _importFileWorker.RunWorkerCompleted += OnImportFileWorkerCompleted;
            _importFileWorker.ProgressChanged += OnImportFileWorkerProgessChanged;

            _readHB2FileWorker = new BackgroundWorkerHB();
            _readHB2FileWorker.WorkerReportsProgress = true;
            _readHB2FileWorker.DoWork += OnReadHB2FileWorkerDoWork;
            _readHB2FileWorker.RunWorkerCompleted += OnReadHB2FileWorkerCompleted;
            _readHB2FileWorker.ProgressChanged += OnReadHB2FileWorkerProgressChanged;

            _readFileWorker = new BackgroundWorkerHB();
            _readFileWorker.WorkerReportsProgress = true;
            _readFileWorker.DoWork += OnReadFileWorkerDoWork;
            _readFileWorker.RunWorkerCompleted += OnReadFileWorkerCompleted;
            _readFileWorker.ProgressChanged += OnReadFileWorkerProgressChanged;
        }

        /// <summary>
        /// Displayed only on the migration path, so the file type is reset to Homebase23DataFile
        /// here. This value decides what the import worker does at the end.
        /// </summary>
        private void HBFileLocationPage_BeforeDisplay(object sender, EventArgs e)
        {
            _importFileType = ImportFileType.Homebase23DataFile;
            // Auto-detection runs only while no path is known. A path typed or browsed earlier
            // survives Back and Next.
            if (StringEval.IsEmpty(SelectedHB2DataFile))
            {
                // the text memeber var was empty, try to auto populate it by
                // checking if there is a HB2.3 file in the default location
                SelectedHB2DataFile = _importHelper.findOldHBDataFile();
                if (StringEval.IsEmpty(SelectedHB2DataFile))
                {
                    log.Info("No HBData file was found in the default location");
                    XtraMessageBox.Show(Localization.ImportWizard_Warning_NoHB2DataFileFound_Text, Localization.ImportWizard_Warning_NoHB2DataFileFound_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Setting the text also raises OnHBFileLocationTextChanged, which stores the path
            // again and enables Next only if it is non-empty.
            HBFileLocationText.Text = SelectedHB2DataFile;

            // Route the user to the next wizard page based on the options they selected
            HBFileLocationPage.NextPage = HBFileLocationPage2;
            HBFileLocationPage2.PreviousPage = HBFileLocationPage;
        }

        /// <summary>
        /// Copies whatever file name the dialog holds into both the text box and the property. The
        /// text change then updates the page's Next state.
        /// </summary>
        private void HBDFileBrowseButton_Click(object sender, EventArgs e)
        {
            hbdataLocationChooser.ShowDialog();
            HBFileLocationText.Text = hbdataLocationChooser.FileName;
            SelectedHB2DataFile = hbdataLocationChooser.FileName;
        }

        /// <summary>
        /// File.Exists returns false for empty, missing or inaccessible paths. Any of these shows a
        /// warning and cancels navigation, so the reading page never starts without a file on disk.
        /// </summary>
        private void HBFileLocationPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            if (!File.Exists(SelectedHB2DataFile))
            {
                //fail and don't allow the user to continue
                log.WarnFormat("No HBData file was found at {0} or it was invalid and could not be accessed", SelectedHB2DataFile);
                XtraMessageBox.Show(Localization.ImportWizard_Warning_HB2DataFileNotExists_Text, Localization.ImportWizard_Warning_HB2DataFileNotExists_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps the property in step with typing. Next is allowed for any non-empty text, and
        /// existence is checked only when Next is pressed.
        /// </summary>
        private void OnHBFileLocationTextChanged(object sender, EventArgs e)
        {
            SelectedHB2DataFile = HBFileLocationText.Text;
            HBFileLocationPage.AllowMoveNext = StringEval.HasValue(SelectedHB2DataFile);
        }

        /// <summary>
        /// Starting the read on display makes the page advance by itself. Next, Back and Cancel stay
        /// off until OnReadHB2FileWorkerCompleted runs.
        /// </summary>
        private void HBFileLocationPage2_BeforeDisplay(object sender, EventArgs e)
        {
            HBFileLocationText2.Text = SelectedHB2DataFile;
            // The worker reads the path from _importHelper.SourceFile, not from the property, so
            // the path must be copied there before the worker starts.
            _importHelper.SourceFile = SelectedHB2DataFile;
            _readHB2FileWorker.RunWorkerAsync();
            HBFileLocationPage2.AllowMoveNext = false;
            HBFileLocationPage2.AllowMovePrevious = false;
            HBFileLocationPage2.AllowCancel = false;
        }

        /// <summary>
        /// Takes the reader's reported status as the bar position, so the reader is expected to
        /// report values in the bar's 0–100 range.
        /// </summary>
        private void OnReadHB2FileWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            fileReadHBProgressBar.Position = e.ProgressPercentage;

        }

        /// <summary>
        /// Turns the navigation buttons back on first, then moves the wizard itself. The outcome
        /// decides where GoNext lands.
        /// </summary>
        private void OnReadHB2FileWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            HBFileLocationPage2.AllowMoveNext = true;
            HBFileLocationPage2.AllowMovePrevious = true;
            HBFileLocationPage2.AllowCancel = true;
            if (e.Error != null)
            {
                log.Error("Error occured reading the HBData file - import cannot continue", e.Error);
                if (MessageBox.Show(Localization.ImportWizard_MessageBox_NoHBFileSelected, "", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                {
                    // After a failed read, pointing Next back at the file location page makes
                    // GoNext return the user there to pick another file.
                    HBFileLocationPage2.NextPage = HBFileLocationPage;
                    wizard.GoNext();
                }
            }
            else
            {
                HBFileLocationPage2.NextPage = IDsChoicePage;
                // Back from the ID choice page skips this reading page, which would otherwise
                // start a new read as soon as it was displayed.
                IDsChoicePage.PreviousPage = HBFileLocationPage;
                wizard.GoNext();
            }
        }

        /// <summary>
        /// Runs on the worker thread. An exception from LoadDataFromFile reaches
        /// OnReadHB2FileWorkerCompleted as e.Error. The reader is kept in _fileReader, and the
        /// merge page later copies its lookup lists.
        /// </summary>
        private void OnReadHB2FileWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            log.InfoFormat("Starting to read HBData file: {0}", _importHelper.SourceFile);
            _fileReader = new HBDataFileReader();
            _fileReader.ImportStatusChanged += UpdateHBReadProgressBar;
            _fileReader.LoadDataFromFile(_importHelper.SourceFile);
            _fileReader.ImportStatusChanged += UpdateHBReadProgressBar;
            log.InfoFormat("Finished reading HBData file: {0}", _importHelper.SourceFile);
        }

        /// <summary>
        /// Filling the text box raises OnImportFileTextBoxChanged, which also sets SourceFile and
        /// detects the file's encoding.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            importFileChooser.ShowDialog();
            _importFileName = importFileChooser.FileName;
            importFileTextBox.Text = _importFileName;
            _importHelper.SourceFile = _importFileName;
        }

        /// <summary>
        /// Checks only that a path was entered, not that the file exists. A missing file shows up
        /// later as an empty header line or a read error.
        /// </summary>
        private void filetoImportPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            if (StringEval.IsEmpty(_importHelper.SourceFile))
            {
                log.Warn("No import file was selected");
                // show an error message telling the user to enter text
                MessageBox.Show(Localization.ImportWizard_MessageBox_NoFileSelected_Message, Localization.ImportWizard_MessageBox_NoFileSelected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                // Route the user to the next wizard page based on the options they selected
                filetoImportPage.NextPage = formattoImportPage;
            }
        }

        /// <summary>
        /// Only acts while the known-format radio is checked. Selecting an entry stores its file
        /// type and allows Next.
        /// </summary>
        private void formatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (knownFormatButton.Checked)
            {
                setFormatString(formatList.SelectedItem as ImportFormatItem);
                formattoImportPage.AllowMoveNext = true;
            }
        }

        /// <summary>
        /// A null item, such as an empty selection, leaves _importFileType unchanged.
        /// </summary>
        private void setFormatString(ImportFormatItem importFormat)
        {
            if (importFormat != null)
            {
                _importFileType = importFormat.FileType;
            }
        }

        /// <summary>
        /// Rebuilds the format list for the current import type, then checks the radio matching the
        /// remembered file type. On the first visit along the other-file-type path, the type is
        /// still the constructor's Homebase23DataFile, so the known-format radio is checked.
        /// </summary>
        private void formattoImportPage_BeforeDisplay(object sender, EventArgs e)
        {
            LoadFormatList();
            switch (_importFileType)
            {
                case ImportFileType.Homebase3DownloadReport:
                case ImportFileType.Homebase23DataFile:
                case ImportFileType.Homebase2:
                case ImportFileType.Alibris:
                case ImportFileType.AmazonBookLoader:
                case ImportFileType.BookTrakker:
                case ImportFileType.BookRouter:
                case ImportFileType.UIEE:
                case ImportFileType.SellerEngine:
                case ImportFileType.ZVAB:
                    knownFormatButton.Checked = true;
                    break;
                case ImportFileType.Custom:
                    customFormatButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Custom goes into the four-page custom sequence. A known format needs a list selection,
        /// or navigation is cancelled with a message. If neither applies, NextPage keeps whatever
        /// was set last.
        /// </summary>
        private void formattoImportPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            if (_importFileType == ImportFileType.Custom)
            {
                // Head to the 'Custom' option wizard page sequence!
                formattoImportPage.NextPage = CustomFormatPage1_FirstRowFieldHeaders;
                CustomFormatPage1_FirstRowFieldHeaders.PreviousPage = formattoImportPage;
            }
            else
            {
                if (knownFormatButton.Checked)
                {
                    if (formatList.SelectedIndex == -1)//if there is nothing selected
                    {
                        MessageBox.Show(Localization.ImportWizard_MessageBox_NoFileSelected_Message, Localization.ImportWizard_MessageBox_NoFileSelected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                    else
                    {
                        // Route the user to the next wizard page based on the options they selected
                        formattoImportPage.NextPage = formatPage2;
                        formattoImportPage.PreviousPage = filetoImportPage;
                    }
                }
            }
        }

        /// <summary>
        /// The file type is passed as the worker argument and unboxed in OnReadFileWorkerDoWork.
        /// </summary>
        private void formatPage2_BeforeDisplay(object sender, EventArgs e)
        {
            _readFileWorker.RunWorkerAsync(_importFileType);
        }

        /// <summary>
        /// A change in the header choice invalidates any grid already built, because keys and
        /// initial mappings depend on it.
        /// </summary>
        private void fieldHeadersYes_CheckedChanged(object sender, EventArgs e)
        {
            if (fieldHeadersYes.Checked)
            {
                _useFieldHeaders = true;
                ResetCustomFormatFields();
            }
        }

        private void fieldHeadersNo_CheckedChanged(object sender, EventArgs e)
        {
            if (fieldHeadersNo.Checked)
            {
                _useFieldHeaders = false;
                ResetCustomFormatFields();
            }
        }

        /// <summary>
        /// Setting _dataTable to null makes updateGrid rebuild the mapping grid from the file's
        /// first line on its next call, which discards the user's earlier mapping choices.
        /// </summary>
        private void ResetCustomFormatFields()
        {
            _dataTable = null;
            _mappedFieldHeaders.Clear();
            _fieldHeaders.Clear();
        }

        /// <summary>
        /// Raised for every delimiter radio whose state flips, so a single switch can run this
        /// twice. The call that sees a checked button sets _delimiter, and if no button is checked
        /// the previous delimiter stays.
        /// </summary>
        private void OnSelectedDelimiterChanged(object sender, EventArgs e)
        {
            ResetCustomFormatFields();
            if (tabDelimButton.Checked)
            {
                _delimiter = "[TAB]";
            }
            else if (commaDelimButton.Checked)
            {
                _delimiter = ",";
            }
            else if (tildeDelimButton.Checked)
            {
                _delimiter = "~";
            }
            else if (pipeDelimButton.Checked)
            {
                _delimiter = "|";
            }
        }

        /// <summary>
        /// Builds the target fields for the selected record type, pairing each localized label with
        /// the enum member's name as the mapped field. For example, the Title label maps to "Title"
        /// from BookFields.Title.ToString().
        /// </summary>
        private void CustomFormatPage3_BeforeDisplay(object sender, EventArgs e)
        {
            if (_importType == ImportType.Wants)
            {
                _bookFields.Clear();
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.WantID, WantFields.WantID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ListingType, WantFields.ProductType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ClientID, WantFields.ClientID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ClientName, WantFields.ClientName.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Title, WantFields.Title.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Author, WantFields.Author.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ISBN, WantFields.ISBN.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Keywords, WantFields.Keywords.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.PriceMin, WantFields.MinPrice.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.PriceMax, WantFields.MaxPrice.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.YearMin, WantFields.YearMin.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.YearMax, WantFields.YearMax.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Found, WantFields.Status.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Binding, WantFields.Binding.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.DustJacket, WantFields.DustJacket.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.FirstEdition, WantFields.FirstEdition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Signed, WantFields.Signed.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Publisher, WantFields.Publisher.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Country, WantFields.PublisherCountry.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.PrivateNotes, WantFields.Comment.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Language, WantFields.Language.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Added, WantFields.DateAdded.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Updated, WantFields.DateUpdated.ToString()));

                // The sort uses DisplayableFieldMapping's own ordering. The skip entry is added
                // afterwards so it always stays first.
                _bookFields.Sort();
            }
            else // listings
            {
                _bookFields.Clear();
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ItemID, BookFields.BookID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ListingType, BookFields.ListingType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Title, BookFields.Title.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Author, BookFields.Author.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.ISBN, BookFields.ISBN.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Illustrator, BookFields.Illustrator.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Keywords, BookFields.Keywords.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Price, BookFields.Price.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Cost, BookFields.PrivatePrice.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Quantity, BookFields.Quantity.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.QuantityStatus, BookFields.Status.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Location, BookFields.InventoryLocation.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Condition, BookFields.BookCondition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.JacketCondition, BookFields.JacketCondition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Binding, BookFields.BindingType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Signature, BookFields.SignatureType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Language, BookFields.Language.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Edition, BookFields.Edition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Printing, BookFields.Printing.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Pages, BookFields.PageCount.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Size, BookFields.Size.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Weight, BookFields.Weight.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Publisher, BookFields.PublisherName.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.PublisherPlace, BookFields.PublisherPlace.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.PublisherYear, BookFields.PublisherYear.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Description, BookFields.Description.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Catalogs, BookFields.Catalog.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Categories, BookFields.Categories.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Volume, BookFields.Volume.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.PrivateNotes, BookFields.PrivateNote.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.InvoiceID, BookFields.InvoiceID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.WeightUnits, BookFields.WeightUnits.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Synopsis, BookFields.Synopsis.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Added, BookFields.DateAdded.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(HomeBase.ResourceFiles.FieldNames.Updated, BookFields.DateUpdated.ToString()));

                _bookFields.Sort();
            }

            // The skip entry's mapped field is empty. CustomFormatPage3_BeforeMoveNext never looks
            // it up, because rows showing the skip text are dropped first.
            _bookFields.Insert(0, new DisplayableFieldMapping(Localization.ImportWizard_formatList_Text, string.Empty));

            updateGrid();
        }

        /// <summary>
        /// Re-reads the first line on every call, so _fieldHeaders always matches the current file
        /// and delimiter. The table itself is reused unless it was reset, which keeps the user's
        /// choices across Back and Next.
        /// </summary>
        private void updateGrid()
        {
            getFieldHeaders(_importHelper.SourceFile);
            if (_dataTable == null)
            {
                // Without header rows, the first line's values are shown as samples, one per
                // column, and each starts mapped to the skip entry.
                DataTable table = CreateNewDataTable();

                foreach (var header in _fieldHeaders)
                {
                    var row = new[] {header, GetFieldNameForTable(header)};
                    table.Rows.Add(row);
                }

                _dataTable = table;
            }

            customFormatGrid.DataSource = _dataTable;

            // A new combo box repository item is added on every call and holds the current
            // _bookFields entries.
            var bookfieldsbox =
                (RepositoryItemComboBox) customFormatGrid.RepositoryItems.Add("ComboBoxEdit");
            bookfieldsbox.Items.AddRange(_bookFields);

            //values are picked from the combobox's drop-down only
            bookfieldsbox.TextEditStyle = TextEditStyles.HideTextEditor;

            //set the OptionsColumn.AllowEdit property of the description column to false
            gridView11.Columns[Localization.ImportWizard_CurrentFieldLabel].OptionsColumn.AllowEdit = false;

            //set column edits
            gridView11.Columns[Localization.ImportWizard_HBFieldLabel].ColumnEdit = bookfieldsbox;
        }

        /// <summary>
        /// The collection initializer calls Columns.Add with each string, giving two text columns.
        /// The first holds the file's field, the second the chosen target field.
        /// </summary>
        private static DataTable CreateNewDataTable()
        {
            return new DataTable
                       {
                           Columns =
                               {
                                   Localization.ImportWizard_CurrentFieldLabel,
                                   Localization.ImportWizard_HBFieldLabel
                               }
                       };
        }

        /// <summary>
        /// With header rows the initial mapping is guessed from the header text. Without them every
        /// column starts as skipped.
        /// </summary>
        private string GetFieldNameForTable(string header)
        {
            if(_useFieldHeaders)
            {
                return GetExistingFieldName(header);    
            }
            return Localization.ImportWizard_formatList_Text;
        }

        /// <summary>
        /// Compares case-insensitively against the mapped name, the display name, and the mapped
        /// name with spaces removed from the header. For example, the header "Date Added" becomes
        /// "DateAdded" and matches the DateAdded field. The first match in _bookFields order wins,
        /// and no match gives the skip text.
        /// </summary>
        private string GetExistingFieldName(string headerToFind)
        {
            foreach (DisplayableFieldMapping fieldMapping in _bookFields)
            {
                if (StringEval.IsEqualNoCase(fieldMapping.MappedField, headerToFind) 
                    || StringEval.IsEqualNoCase(fieldMapping.DisplayName, headerToFind)
                    || StringEval.IsEqualNoCase(fieldMapping.MappedField, headerToFind.Replace(" ",""))) // N5 ISBN went to NISBN, which was breaking it
                {
                    return fieldMapping.DisplayName;
                }
            }
            return HomeBase.ResourceFiles.Localization.ImportWizard_formatList_Text; // "Skip This Field";
        }

        /// <summary>
        /// Reads only the first line of the file. For a missing file the line stays empty, so the
        /// split yields no header names or a single empty piece.
        /// </summary>
        private void getFieldHeaders(string filename)
        {
            var line = "";
            if (File.Exists(filename))
            {
                using (var input = ApplicationUtil.OpenFileStream(filename))
                {
                    line = input.ReadLine();
                    input.Close();
                }
            }

            string newDelimiter = _delimiter;
            if (StringEval.IsEqual(_delimiter, "[TAB]"))
            {
                newDelimiter = "\t";
            }
            _fieldHeaders.Clear();
            List<string> myArray = HorizontalFileReader.SplitLine(line, newDelimiter);
            foreach (string row in myArray)
            {
                // With header rows, empty pieces are dropped, for example the one left by a
                // trailing delimiter. Without them, every column keeps its own grid row, because
                // the mapping is keyed by column position.
                if (StringEval.HasValue(row) || !_useFieldHeaders)
                {
                    // Note: these may be Null entries if there's an extra delimiter at the end that delimits an empty column!!
                    _fieldHeaders.Add(row); // ad to our collection
                }
            }
        }

        /// <summary>
        /// Depends on updateGrid having built _dataTable, with its rows in the same order as
        /// _fieldHeaders, because both are indexed by rowCounter. Column 1 holds the chosen
        /// target's display text.
        /// </summary>
        private void CustomFormatPage3_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            // read the data grid and get the textbox readings from the field header column
            // - what does each fieldHeader maps to, represented as a string?

            _mappedFieldHeaders.Clear();
            for (var rowCounter = 0; rowCounter < _dataTable.Rows.Count; rowCounter++)
            {
                object[] items = _dataTable.Rows[rowCounter].ItemArray;
                var gridFieldValue = items[1] as string;

                if (!StringEval.IsEqualNoCase(gridFieldValue, Localization.ImportWizard_formatList_Text)) //skipping fields that don't map to anything
                {
                    string mappedField = GetMappedFieldForDisplayText(gridFieldValue);
                    if (_useFieldHeaders)
                    {
                        // With headers, a header name that appears twice keeps only its first
                        // mapping. Without headers, keys are column positions and cannot repeat;
                        // for example, mapping the third column to Title stores "2" → "Title".
                        if (!_mappedFieldHeaders.ContainsKey(_fieldHeaders[rowCounter]))
                        {
                            _mappedFieldHeaders.Add(_fieldHeaders[rowCounter], mappedField);
                        }
                    }
                    else
                    {
                        _mappedFieldHeaders.Add(rowCounter.ToString(), mappedField);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the mapped field of the first entry whose display name matches
        /// case-insensitively, or an empty string when none does.
        /// </summary>
        private string GetMappedFieldForDisplayText(string displayText)
        {
            foreach (var fieldMapping in _bookFields)
            {
                if (StringEval.IsEqualNoCase(displayText, fieldMapping.DisplayName))
                {
                    return fieldMapping.MappedField;
                }
            }
            return string.Empty;
        }

        private void CustomFormatPage4_BeforeDisplay(object sender, EventArgs e)
        {
            // Hide the back button and next button until the file is done being read.
            CustomFormatPage4_ReadingFile.AllowMovePrevious = false;
            CustomFormatPage4_ReadingFile.AllowMoveNext = false;
            // The completion handler re-enables the buttons and moves on, or sends the user back
            // to the mapping page if the read failed.
            _readFileWorker.RunWorkerAsync(_importFileType);
        }

        /// <summary>
        /// Wants offer only the HomeBase 2 format. Listings offer nine formats. The list is sorted
        /// by ImportFormatItem's own ordering before it is shown.
        /// </summary>
        private void LoadFormatList()
        {
            _supportedFormats.Clear();
            formatList.Items.Clear();

            if (_importType == ImportType.Wants)
            {
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Homebase2, ImportFileType.Homebase2));
            }
            else // listings
            {
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Homebase3Xml, ImportFileType.Homebase3DownloadReport));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Homebase2, ImportFileType.Homebase2));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Alibris, ImportFileType.Alibris));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_AmazonBookLoader, ImportFileType.AmazonBookLoader));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_BookRouter, ImportFileType.BookRouter));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_BookTrakker, ImportFileType.BookTrakker));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_SellerEngine, ImportFileType.SellerEngine));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_UIEE, ImportFileType.UIEE));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_ZVAB, ImportFileType.ZVAB));
            }

            _supportedFormats.Sort();
            formatList.Items.AddRange(_supportedFormats.ToArray());
        }

        /// <summary>
        /// Requests cancellation of a running import, then pumps messages until the worker stops,
        /// so its completion handler can run. The converters receive this worker through
        /// SetBackgroundWorker, which is how a cancel request can reach them.
        /// </summary>
        private void wizard1_Cancel(object sender, EventArgs e)
        {
            if (_importFileWorker.IsBusy)
            {
                _importFileWorker.CancelAsync();
                while (_importFileWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            Dispose();
            Close();
        }

        /// <summary>
        /// Resets the route to the default migration page on each display.
        /// OnImportFileTypeRadioChanged changes it when the radio selection changes.
        /// </summary>
        private void introductionPage1_BeforeDisplay(object sender, EventArgs e)
        {
            introductionPage1.NextPage = HBFileLocationPage;
        }


        /// <summary>
        /// One worker serves both reading pages, so both bars follow it. Only the visible page's
        /// bar matters.
        /// </summary>
        private void OnReadFileWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            fileReadProgressBar.Position = e.ProgressPercentage;
            customFormatReadProgress.Position = e.ProgressPercentage;
        }

        private void OnReadFileWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When no reader was created, the data is treated as valid and the wizard moves on. A
            // reader that failed is logged and its error shown in place of the format message.
            if (e.Error != null)
            {
                log.Error("Error occured reading the import file", e.Error);
            }
            if (e.Error != null || (_fileReader != null && !_fileReader.IsLoadedDataValid()))
            {
                // After OK, failure routes back one step: to the mapping page for custom files, or
                // to the format page for known formats. GoNext then moves there.
                var result = MessageBox.Show(e.Error != null ? e.Error.Message : Localization.ImportWizard_MessageBox_IncorrectFormat, "", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    if (_importFileType == ImportFileType.Custom)
                    {
                        CustomFormatPage4_ReadingFile.NextPage = CustomFormatPage3_MapFields;
                    }
                    else
                    {
                        formatPage2.NextPage = formattoImportPage;
                    }
                    wizard.GoNext();
                }
            }
            else
            {
                if (_importFileType == ImportFileType.Custom)
                {
                    CustomFormatPage4_ReadingFile.AllowMovePrevious = true;
                    CustomFormatPage4_ReadingFile.AllowMoveNext = true;
                    CustomFormatPage4_ReadingFile.NextPage = IDsChoicePage;
                }
                else
                {
                    formatPage2.AllowMovePrevious = true;
                    formatPage2.AllowMoveNext = true;
                    formatPage2.NextPage = IDsChoicePage;
                }
                // Back from the ID choice page returns to the format page, skipping the reading
                // page, which would start a new read on display.
                IDsChoicePage.PreviousPage = formattoImportPage;
                wizard.GoNext();
            }
        }

        /// <summary>
        /// Runs on the worker thread. File types not listed here, including Homebase23DataFile,
        /// read nothing and leave _fileReader as it was.
        /// </summary>
        private void OnReadFileWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var fileType = (ImportFileType) e.Argument;
            switch (fileType)
            {
                case ImportFileType.Homebase3DownloadReport:
                case ImportFileType.Homebase2:
                case ImportFileType.Alibris:
                case ImportFileType.AmazonBookLoader:
                case ImportFileType.BookTrakker:
                case ImportFileType.BookRouter:
                case ImportFileType.UIEE:
                case ImportFileType.SellerEngine:
                case ImportFileType.ZVAB:
                    LoadDataFromKnownFormat(fileType);
                    break;
                case ImportFileType.Custom:
                    LoadDataFromCustomFormat();
                    break;
            }
        }

        /// <summary>
        /// The custom reader is built from the import type, the real delimiter character, the
        /// header flag and the column mappings collected on the mapping page. If the factory
        /// returns null, nothing is read and the completion handler treats that as valid.
        /// </summary>
        private void LoadDataFromCustomFormat()
        {
            var newDelimiter = _delimiter;
            if (StringEval.IsEqual(_delimiter, "[TAB]"))
            {
                newDelimiter = "\t";
            }
            _fileReader = FileReaderFactory.GetCustomFileReaderForRecordType(_importType, newDelimiter, _useFieldHeaders, _mappedFieldHeaders);
            if (_fileReader != null)
            {
                _fileReader.ImportStatusChanged += UpdateReadProgressBar;
                _fileReader.LoadDataFromFile(_importHelper.SourceFile);
                // The progress handler is unhooked once loading ends, so the reader kept in
                // _fileReader no longer reports to this worker.
                _fileReader.ImportStatusChanged -= UpdateReadProgressBar;
            }
        }

        /// <summary>
        /// The factory picks a reader from the known file type and the record type. A null result
        /// skips reading in the same way as for custom files.
        /// </summary>
        private void LoadDataFromKnownFormat(ImportFileType fileType)
        {
            _fileReader = FileReaderFactory.GetFileReaderForImportType(fileType, _importType);
            if (_fileReader != null)
            {
                _fileReader.ImportStatusChanged += UpdateReadProgressBar;
                _fileReader.LoadDataFromFile(_importHelper.SourceFile);
                _fileReader.ImportStatusChanged -= UpdateReadProgressBar;
            }
        }


        /// <summary>
        /// Each display resets the choice to keeping the file's IDs, overriding the designer's
        /// default of checking the new-IDs radio.
        /// </summary>
        private void IDsChoicePage_BeforeDisplay(object sender, EventArgs e)
        {
            _importHelper.GenerateBookIDs = false;
            fileIDsButton.Checked = true;
        }

        /// <summary>
        /// Both radios raise CheckedChanged on every switch, so each handler acts only when its own
        /// radio becomes checked.
        /// </summary>
        private void fileIDsButton_CheckedChanged(object sender, EventArgs e)
        {
            if (fileIDsButton.Checked)
            {
                _importHelper.GenerateBookIDs = false;
            }
        }

        private void newIDsButton_CheckedChanged(object sender, EventArgs e)
        {
            if (newIDsButton.Checked)
            {
                _importHelper.GenerateBookIDs = true;
            }
        }

        /// <summary>
        /// Sets the purge flag read later by the import worker, and shown on the confirmation page.
        /// </summary>
        private void purgeYesButton_CheckedChanged(object sender, EventArgs e)
        {
            if (purgeYesButton.Checked)
            {
                _importHelper.PurgeBooks = true;
            }
        }

        private void purgeNoButton_CheckedChanged(object sender, EventArgs e)
        {
            if (purgeNoButton.Checked)
            {
                _importHelper.PurgeBooks = false;
            }
        }

        /// <summary>
        /// Purging is reset to No on each display, so the destructive choice has to be made again
        /// after going Back.
        /// </summary>
        private void mergeorzapPage_BeforeDisplay(object sender, EventArgs e)
        {
            _importHelper.PurgeBooks = false;
            purgeNoButton.Checked = true;
            
            mergeorzapPage.NextPage = MapBindingPage;
        }

        /// <summary>
        /// Copies the reader's lookup lists into the mapping helper, pre-maps them, and builds the
        /// page order so that only lists with unmapped values get a page. For example, if only
        /// bindings and editions have unmapped values, the order is this page, the binding page,
        /// the edition page, then the confirmation page.
        /// </summary>
        private void mergeorzapPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            // Clear out old lookup lists that may be leftover from custom fields
            if (_fileReader != null)
            {
                _listItemMappingHelper.BindingList = _fileReader.Bindings;
                _listItemMappingHelper.ConditionList = _fileReader.BookConditions;
                _listItemMappingHelper.JackedConditionList = _fileReader.JacketConditions;
                _listItemMappingHelper.PrintingList = _fileReader.PrintingList;
                _listItemMappingHelper.EditionList = _fileReader.Editions;
                _listItemMappingHelper.SignedList = _fileReader.SignedList;
                _listItemMappingHelper.FileLocationList = _fileReader.LocationList;
            }
            _listItemMappingHelper.AttemptPreMappingOfAllLists();

            // Now, determine which pages should be part of the wizard...
            var pages = new List<WizardPage>();
            pages.Add(mergeorzapPage); // always include the 'Import Options' page since it's first in the sequence
            if (!_listItemMappingHelper.AllBindingsMapped)
            {
                pages.Add(MapBindingPage);
            }
            if (!_listItemMappingHelper.AllBookConditionsMapped)
            {
                pages.Add(mapBookConditionPage);
            }
            if (!_listItemMappingHelper.AllJacketConditionsMapped)
            {
                pages.Add(mapJacketConditionPage);
            }
            if (!_listItemMappingHelper.AllEditionsMapped)
            {
                pages.Add(mapEditionPage);
            }
            if (!_listItemMappingHelper.AllPrintingsMapped)
            {
                pages.Add(mapPrintingPage);
            }
            if (!_listItemMappingHelper.AllSignaturesMapped)
            {
                pages.Add(mapSignaturePage);
            }
            
            // ...and finally, always include the confirm options page as the last confirmation page
            pages.Add(optionConfirmationPage);

            // The page sequence is handed to the wizard as one ordered array, which replaces the
            // individual NextPage links set earlier.
            Wizard.SetPageOrder(pages.ToArray());
        }

        /// <summary>
        /// Back from the confirmation page goes straight to the merge page, so all mapping pages
        /// are skipped on the way back.
        /// </summary>
        private void optionConfirmationPage_BeforeDisplay(object sender, EventArgs e)
        {
            displayDataOptions();
            optionConfirmationPage.PreviousPage = mergeorzapPage;
            optionConfirmationPage.NextPage = optionConfImportPage;
        }

        /// <summary>
        /// The table is emptied first, then filled with one row for the ID choice and one for the
        /// purge choice. Both the confirmation grid and the importing grid are bound to this same
        /// table.
        /// </summary>
        private void displayDataOptions()
        {
            importActionsTable.Clear();
            //adding a string array is faster
            string[] newBookIDRow = new[]
                                        {
                                            Localization.ImportWizard_Options_overwriteIDs,
                                            _importHelper.GenerateBookIDs
                                                ? HomeBase.ResourceFiles.Localization.ImportWizard_yesLabel
                                                : HomeBase.ResourceFiles.Localization.ImportWizard_noLabel
                                        };
            importActionsTable.Rows.Add(newBookIDRow);

            string[] purgeBookIDRow = new[]
                                          {
                                              Localization.ImportWizard_Options_purgeExisting,
                                              _importHelper.PurgeBooks
                                                  ? HomeBase.ResourceFiles.Localization.ImportWizard_yesLabel
                                                  : HomeBase.ResourceFiles.Localization.ImportWizard_noLabel
                                          };
            importActionsTable.Rows.Add(purgeBookIDRow);

            dataOptionsGrid.DataSource = importActionsTable;
            dataOptionsImporting.DataSource = importActionsTable;
        }

        private void optionConfImportPage_BeforeDisplay(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The import starts only after the page is shown, so progress appears on a visible page.
        /// In the designer, Next and Back stay disabled on this page, which leaves Cancel as the
        /// only way out until the import finishes.
        /// </summary>
        private void optionConfImportPage_AfterDisplay(object sender, EventArgs e)
        {
            optionConfImportPage.AllowCancel = true;
            // During a purge the bar is hidden. The first progress report from the import worker
            // makes it visible again.
            if (_importHelper.PurgeBooks)
            {
                importingLabel.Text = Localization.ImportWizard_deletingLabel;
                importFileProgressBar.Visible = false;
            }
            // Exceptions thrown while starting the worker are only logged. Failures inside the
            // import arrive later through the completed handler.
            try
            {
                // Call the import
                _importFileWorker.RunWorkerAsync(_importFileType);
            }
            catch (Exception ex)
            {
                log.Error("Exception occured when trying to import file", ex);
            }
        }

        /// <summary>
        /// Called on the import worker's thread by converters and helpers. The status text is
        /// picked from the sender's type and passed as the report's user state.
        /// </summary>
        private void UpdateImportProgressBar(object sender, int status)
        {
            if (_importFileWorker != null)
            {
                _importFileWorker.ReportProgress(status, GetUpdateStringFromSender(sender));
            }
        }

        /// <summary>
        /// Checked in this order, so the first matching type decides the text. Any other sender
        /// gets an empty status text.
        /// </summary>
        private static string GetUpdateStringFromSender(object sender)
        {
            if (sender is ListingConverter)
            {
                return Localization.ImportWizard_Status_ImportingListings;
            }

            if (sender is ClientConverter)
            {
                return Localization.ImportWizard_Status_ImportingClients;
            }

            if (sender is InvoiceConverter)
            {
                return Localization.ImportWizard_Status_ImportingInvoices;
            }

            if (sender is WantConverter)
            {
                return Localization.ImportWizard_Status_ImportingWants;
            }
            return string.Empty;
        }

        /// <summary>
        /// Calls ToString on the user state, so every report on this worker must carry one;
        /// UpdateImportProgressBar always supplies a string.
        /// </summary>
        private void OnImportFileWorkerProgessChanged(object sender, ProgressChangedEventArgs e)
        {
            importingLabel.Text = e.UserState.ToString();
            importFileProgressBar.Visible = true;
            importFileProgressBar.Position = e.ProgressPercentage;
            this.Refresh();
        }

        /// <summary>
        /// A cancelled import closes the wizard. A failed import is logged and shown. A completed
        /// import moves on to the finish page.
        /// </summary>
        private void OnImportFileWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Dispose();
                Close();
            }
            else if (e.Error != null)
            {
                log.Error("Exception occured when trying to import file", e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // On success the page's Next target becomes the finish page. On error the page
                // stays where it is, with Cancel enabled.
                optionConfImportPage.NextPage = finishPage1;
                wizard.GoNext();
            }
        }

        /// <summary>
        /// Builds the custom converter for the record type and gives it the ID and purge flags, the
        /// worker and every lookup mapping. It then converts _fileReader.FileData, so it depends on
        /// the read step having left a reader. Only a listing converter takes the generate-IDs
        /// flag.
        /// </summary>
        private void ImportCustomData(BackgroundWorkerHB bgWorker)
        {
            _recordConverter =
                RecordConverterFactory.GetCustomConverterForRecordType(_importType);
            if (_recordConverter != null)
            {
                if (_recordConverter is ListingConverter)
                {
                    ((ListingConverter) _recordConverter).GenerateBookIds = _importHelper.GenerateBookIDs;
                }
                _recordConverter.PurgeRecords = _importHelper.PurgeBooks;
                _recordConverter.SetBackgroundWorker(bgWorker);
                _recordConverter.ListingHelper.BindingMappings = _listItemMappingHelper.BindingList;
                _recordConverter.ListingHelper.BookConditionMappings = _listItemMappingHelper.ConditionList;
                _recordConverter.ListingHelper.JacketConditionMappings = _listItemMappingHelper.JackedConditionList;
                _recordConverter.ListingHelper.EditionMappings = _listItemMappingHelper.EditionList;
                _recordConverter.ListingHelper.PrintingMappings = _listItemMappingHelper.PrintingList;
                _recordConverter.ListingHelper.SignatureMappings = _listItemMappingHelper.SignedList;
                _recordConverter.ListingHelper.LocationList = _listItemMappingHelper.FileLocationList;
                _recordConverter.ImportStatusChanged += UpdateImportProgressBar;
                _recordConverter.ConvertRecords(_fileReader.FileData);
                _recordConverter.ImportStatusChanged -= UpdateImportProgressBar;
            }
        }

        /// <summary>
        /// Same wiring as ImportCustomData, but the converter is chosen from both the known file
        /// type and the record type.
        /// </summary>
        private void ImportData(ImportFileType fileType, BackgroundWorkerHB bgWorker)
        {
            _recordConverter =
                RecordConverterFactory.GetConverterForImportType(fileType, _importType);
            if (_recordConverter != null)
            {
                if (_recordConverter is ListingConverter)
                {
                    ((ListingConverter) _recordConverter).GenerateBookIds = _importHelper.GenerateBookIDs;
                }
                _recordConverter.PurgeRecords = _importHelper.PurgeBooks;
                _recordConverter.SetBackgroundWorker(bgWorker);
                _recordConverter.ListingHelper.BindingMappings = _listItemMappingHelper.BindingList;
                _recordConverter.ListingHelper.BookConditionMappings = _listItemMappingHelper.ConditionList;
                _recordConverter.ListingHelper.JacketConditionMappings = _listItemMappingHelper.JackedConditionList;
                _recordConverter.ListingHelper.EditionMappings = _listItemMappingHelper.EditionList;
                _recordConverter.ListingHelper.PrintingMappings = _listItemMappingHelper.PrintingList;
                _recordConverter.ListingHelper.SignatureMappings = _listItemMappingHelper.SignedList;
                _recordConverter.ListingHelper.LocationList = _listItemMappingHelper.FileLocationList;
                _recordConverter.ImportStatusChanged += UpdateImportProgressBar;
                _recordConverter.ConvertRecords(_fileReader.FileData);
                _recordConverter.ImportStatusChanged -= UpdateImportProgressBar;
            }
        }

        /// <summary>
        /// Runs on the import worker's thread between the statistics session start and end calls.
        /// HomeBase 2.3 files and HomeBase 3 download reports go through their own helpers, the
        /// download report being read from SourceFile. Custom and the other known formats go
        /// through converters fed by _fileReader.
        /// </summary>
        private void OnImportFileWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            HomeBaseApp.Model.ImportStatistics.StartImportSession();
            var fileType = (ImportFileType) e.Argument;
            switch (fileType)
            {
                case ImportFileType.Homebase23DataFile:
                    {
                        // The migration helper gets the worker and the mapping helper directly,
                        // plus the purge and ID flags.
                        var importer = new ImportFromHomeBase2DataFileHelper((BackgroundWorkerHB) sender, _listItemMappingHelper);
                        importer.ImportStatusChanged += UpdateImportProgressBar;
                        importer.ImportFromHomeBase2(_importHelper.PurgeBooks, _importHelper.GenerateBookIDs);
                        importer.ImportStatusChanged -= UpdateImportProgressBar;
                        break;
                    }
                case ImportFileType.Homebase3DownloadReport:
                    {
                        // This importer reads the source file path itself rather than
                        // _fileReader's data, and gets the same lookup mappings as the converters.
                        var importer = new HomeBase.Conversion.BookInventoryFormat.ImportBookInventoryFormatHelper();
                        importer.ListingHelper.BindingMappings = _listItemMappingHelper.BindingList;
                        importer.ListingHelper.BookConditionMappings = _listItemMappingHelper.ConditionList;
                        importer.ListingHelper.JacketConditionMappings = _listItemMappingHelper.JackedConditionList;
                        importer.ListingHelper.EditionMappings = _listItemMappingHelper.EditionList;
                        importer.ListingHelper.PrintingMappings = _listItemMappingHelper.PrintingList;
                        importer.ListingHelper.SignatureMappings = _listItemMappingHelper.SignedList;
                        importer.ListingHelper.LocationList = _listItemMappingHelper.FileLocationList;
                        importer.ImportStatusChanged += UpdateImportProgressBar;
                        importer.ImportBookInventoryFormatFile(_importHelper.SourceFile, _importHelper.PurgeBooks,
                                                               _importHelper.GenerateBookIDs);
                        importer.ImportStatusChanged -= UpdateImportProgressBar;
                        break;
                    }
                case ImportFileType.Custom:
                    ImportCustomData((BackgroundWorkerHB) sender);
                    break;
                case ImportFileType.Homebase2:
                case ImportFileType.Alibris:
                case ImportFileType.AmazonBookLoader:
                case ImportFileType.BookTrakker:
                case ImportFileType.BookRouter:
                case ImportFileType.UIEE:
                case ImportFileType.SellerEngine:
                case ImportFileType.ZVAB:
                    ImportData(fileType, (BackgroundWorkerHB) sender);
                    break;
            }
            HomeBaseApp.Model.ImportStatistics.EndImportSession();
        }

        /// <summary>
        /// Loads the control with the application's binding list and the bindings found in the
        /// file, after the merge page pre-mapped them.
        /// </summary>
        private void mapBindingPage_BeforeDisplay(object sender, EventArgs e)
        {
            //these should all be set from the merge and purge page, or from AttemptPreMappingOfAllLists() in mergeorzapPage_BeforeMoveNext
            bindingListMappingControl.InitializeForListType(HomeBaseApp.Model.Lists.BindingList, _listItemMappingHelper.BindingList);
        }

        /// <summary>
        /// Of the mapping pages, this is the one whose BeforeMoveNext refuses to continue until
        /// every item is mapped.
        /// </summary>
        private void mapBindingPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            if (!bindingListMappingControl.AreAllListItemsMapped())
            {
                XtraMessageBox.Show(this, Localization.ImportWizard_CustomAttributesMustBeMapped_Text, Localization.ImportWizard_CustomAttributesMustBeMapped_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each mapping page pairs one application list with the matching list in the mapping
        /// helper.
        /// </summary>
        private void mapBookConditionPage_BeforeDisplay(object sender, EventArgs e)
        {
            bookConditionMappingControl.InitializeForListType(HomeBaseApp.Model.Lists.BookConditionList, _listItemMappingHelper.ConditionList);
        }

        private void mapJacketConditionPage_BeforeDisplay(object sender, EventArgs e)
        {
            jacketConditionMappingControl.InitializeForListType(HomeBaseApp.Model.Lists.JacketConditionList, _listItemMappingHelper.JackedConditionList);
        }

        private void mapEditionPage_BeforeDisplay(object sender, EventArgs e)
        {
            editionMappingControl.InitializeForListType(HomeBaseApp.Model.Lists.EditionList, _listItemMappingHelper.EditionList);
        }

        private void mapPrintingPage_BeforeDisplay(object sender, EventArgs e)
        {
            printingMappingControl.InitializeForListType(HomeBaseApp.Model.Lists.PrintingList, _listItemMappingHelper.PrintingList);
        }

        /// <summary>
        /// Skips the signature page when every signature value is already mapped, linking straight
        /// to the confirmation page in both directions.
        /// </summary>
        private void mapPrintingPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            mapPrintingPage.NextPage = mapSignaturePage;

            if (_listItemMappingHelper.AllSignaturesMapped)
            {
                mapPrintingPage.NextPage = optionConfirmationPage;
                optionConfirmationPage.PreviousPage = mapPrintingPage;
            }
        }

        private void mapSignaturePage_BeforeDisplay(object sender, EventArgs e)
        {
            signatureMappingControl.InitializeForListType(HomeBaseApp.Model.Lists.SignatureList, _listItemMappingHelper.SignedList);
        }

        /// <summary>
        /// Called on the read worker's thread by the reader. It forwards the status as the progress
        /// percentage.
        /// </summary>
        private void UpdateReadProgressBar(object sender, int status)
        {
            if (_readFileWorker != null)
            {
                _readFileWorker.ReportProgress(status);
            }
        }

        /// <summary>
        /// Forwards the HomeBase reader's status to its own worker, which drives the HomeBase
        /// reading bar.
        /// </summary>
        private void UpdateHBReadProgressBar(object sender, int status)
        {
            if (_readHB2FileWorker != null)
            {
                _readHB2FileWorker.ReportProgress(status);
            }
        }

        /// <summary>
        /// Casts the radio group's EditValue to InitialImportType, then sets the record type and
        /// the page after the introduction. Migration sets HomeBase23 and the file location page.
        /// Other file types set NotDefined until a data type is chosen. No import jumps straight to
        /// the finish page. Next becomes enabled for any choice.
        /// </summary>
        private void OnImportFileTypeRadioChanged(object sender, EventArgs e)
        {
            var importOption = (InitialImportType) initialImportTypeRadioGroup.EditValue;
            _initialImportType = importOption;
            introductionPage1.AllowMoveNext = true;

            switch (_initialImportType)
            {
                case InitialImportType.MigrateFromHB2:
                    _importType = ImportType.HomeBase23;
                    introductionPage1.NextPage = HBFileLocationPage;
                    break;
                case InitialImportType.OtherFileType:
                    _importType = ImportType.NotDefined;
                    introductionPage1.NextPage = importFromOtherFileTypePage;
                    break;
                case InitialImportType.NoImportFile:
                    _importType = ImportType.NotDefined;
                    introductionPage1.NextPage = finishPage1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Raised for both format radios, so it runs once for the radio being unchecked and once
        /// for the one being checked. The list is usable only for known formats.
        /// </summary>
        private void OnFileFormatCheckedChanged(object sender, EventArgs e)
        {
            formatList.Enabled = knownFormatButton.Checked;

            if (knownFormatButton.Checked)
            {
                if (formatList.SelectedItem == null) // nothing's currently selected, choose the first one
                {
                    if (formatList.Items.Count > 0)
                    {
                        // Setting the index also raises formatList_SelectedIndexChanged, which
                        // stores the first format's type.
                        formatList.SelectedIndex = 0;
                    }
                }
                formattoImportPage.AllowMoveNext = formatList.SelectedItem != null;
                setFormatString(formatList.SelectedItem as ImportFormatItem);
            }
            else if (customFormatButton.Checked)
            {
                formattoImportPage.AllowMoveNext = true;
                // A temporary item supplies the Custom type through the same path used by list
                // selections.
                setFormatString(new ImportFormatItem("Custom", ImportFileType.Custom));
            }
        }

        /// <summary>
        /// Syncs the delimiter radios with _delimiter. A flip raises OnSelectedDelimiterChanged and
        /// clears the custom grid; on the first display this checks the tab radio to match the
        /// default "[TAB]".
        /// </summary>
        private void OnBeforeCustomFormatPage2Display(object sender, EventArgs e)
        {
            tabDelimButton.Checked = StringEval.IsEqual(_delimiter, "[TAB]");
            commaDelimButton.Checked = StringEval.IsEqual(_delimiter, ",");
            tildeDelimButton.Checked = StringEval.IsEqual(_delimiter, "~");
            pipeDelimButton.Checked = StringEval.IsEqual(_delimiter, "|");
        }

        /// <summary>
        /// Only the no-import path changes the finish text. Other paths keep the text set in
        /// InitializeLocalizedText.
        /// </summary>
        private void OnFinishPageBeforeDisplay(object sender, EventArgs e)
        {
            if (_initialImportType == InitialImportType.NoImportFile)
            {
                finishPage1.FinishText = Localization.ImportWizard_SelectedNotToImport;
            }
        }

        /// <summary>
        /// Stores the chosen record type, Listings or Wants, which decides the format list and
        /// field list later on.
        /// </summary>
        private void OnOtherDataTypeToImportSelectedIndexChanged(object sender, EventArgs e)
        {
            var importOption = (ImportType) otherDataTypeToImportRadioGroup.EditValue;
            _importType = importOption;
            importFromOtherFileTypePage.AllowMoveNext = true;
        }

        /// <summary>
        /// Raised for typed and browsed paths alike, so SourceFile always follows the box. The
        /// encoding defaults to Encoding.Default. For an existing file it is detected from content,
        /// and a detection error is logged while the default is kept.
        /// </summary>
        private void OnImportFileTextBoxChanged(object sender, EventArgs e)
        {
            var file = importFileTextBox.Text;
            _importHelper.SourceFile = file;
            fileEncodingDropDown.Enabled = StringEval.HasValue(file);
            fileEncodingWhatsThisLbl.Enabled = StringEval.HasValue(importFileTextBox.Text);

            if (StringEval.HasValue(file))
            {
                // Figure out the file encoding from its contents and set the encoding dropdown to display it
                var encoding = Encoding.Default;
                if (File.Exists(file))
                {
                    try
                    {
                        encoding = FileEncodingUtil.GetMostProbableCharSet(file);
                    }
                    catch (Exception ex)
                    {
                        log.Error(String.Format("Error occured trying to determine the file encoding for file: {0}", file), ex);
                    }
                }
                var displayableEncoding = new DisplayableEncoding(encoding);
                // The dropdown's ValueMember is Name, so assigning the Name selects the matching
                // entry from the list built in the constructor.
                fileEncodingDropDown.EditValue = displayableEncoding.Name;
            }
        }

        /// <summary>
        /// The encoding controls are usable only once a path is present, matching what
        /// OnImportFileTextBoxChanged does.
        /// </summary>
        private void OnFileToImportPageBeforeDisplay(object sender, EventArgs e)
        {
            fileEncodingDropDown.Enabled = StringEval.HasValue(importFileTextBox.Text);
            fileEncodingWhatsThisLbl.Enabled = StringEval.HasValue(importFileTextBox.Text);
        }

        /// <summary>
        /// Shows the same title and help text as the label's tooltip, but as a hint on click,
        /// anchored to the label.
        /// </summary>
        private void FileEncodingWhatsThisClicked(object sender, EventArgs e)
        {
            var args = toolTipController.DefaultController.CreateShowArgs();
            args.Title = Localization.ImportWizard_FileEncoding;
            args.ToolTip = Localization.ImportWizard_FileEncoding_HelpText;
            args.IconType = ToolTipIconType.Information;
            toolTipController.DefaultController.ShowHint(args, fileEncodingWhatsThisLbl);
        }
        #endregion

        #region Designer generated code
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer-set NextPage and PreviousPage values are only starting links. For example,
        /// the introduction page points at the other-file-type page here, but the constructor
        /// redirects it, and HBFileLocationPage's formatPage2 link is replaced on display.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizardForm));
            this.wizard = new Divelements.WizardFramework.Wizard();
            this.introductionPage1 = new Divelements.WizardFramework.IntroductionPage();
            this.initialImportTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.importFromOtherFileTypePage = new Divelements.WizardFramework.WizardPage();
            this.otherDataTypeToImportRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.filetoImportPage = new Divelements.WizardFramework.WizardPage();
            this.fileEncodingWhatsThisLbl = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.fileEncodingDropDown = new DevExpress.XtraEditors.LookUpEdit();
            this.fileEncodingLabel = new DevExpress.XtraEditors.LabelControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.importFileTextBox = new DevExpress.XtraEditors.TextEdit();
            this.formattoImportPage = new Divelements.WizardFramework.WizardPage();
            this.customFormatButton = new DevExpress.XtraEditors.CheckEdit();
            this.knownFormatButton = new DevExpress.XtraEditors.CheckEdit();
            this.formatList = new DevExpress.XtraEditors.ListBoxControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.formatPage2 = new Divelements.WizardFramework.WizardPage();
            this.resultLabel = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.fileReadProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.IDsChoicePage = new Divelements.WizardFramework.WizardPage();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.newIDsButton = new DevExpress.XtraEditors.CheckEdit();
            this.fileIDsButton = new DevExpress.XtraEditors.CheckEdit();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.mergeorzapPage = new Divelements.WizardFramework.WizardPage();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.purgeYesButton = new DevExpress.XtraEditors.CheckEdit();
            this.purgeNoButton = new DevExpress.XtraEditors.CheckEdit();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.optionConfirmationPage = new Divelements.WizardFramework.WizardPage();
            this.dataOptionsGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView18 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dataActionsActionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemActionColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.dataActionsActionToPerformColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemActionToPerformColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.label45 = new DevExpress.XtraEditors.LabelControl();
            this.label21 = new DevExpress.XtraEditors.LabelControl();
            this.optionConfImportPage = new Divelements.WizardFramework.WizardPage();
            this.dataOptionsImporting = new DevExpress.XtraGrid.GridControl();
            this.gridView19 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dataActionsActionColumnImporting = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dataActionsActionToPerformColumnImporting = new DevExpress.XtraGrid.Columns.GridColumn();
            this.importFileProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.importingLabel = new DevExpress.XtraEditors.LabelControl();
            this.label22 = new DevExpress.XtraEditors.LabelControl();
            this.finishPage1 = new Divelements.WizardFramework.FinishPage();
            this.HBFileLocationPage = new Divelements.WizardFramework.WizardPage();
            this.HBDFileBrowseButton = new DevExpress.XtraEditors.SimpleButton();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.HBFileLocationText = new DevExpress.XtraEditors.TextEdit();
            this.mapSignaturePage = new Divelements.WizardFramework.WizardPage();
            this.signatureMappingControl = new LookupListMappingControl();
            this.mapPrintingPage = new Divelements.WizardFramework.WizardPage();
            this.printingMappingControl = new LookupListMappingControl();
            this.mapEditionPage = new Divelements.WizardFramework.WizardPage();
            this.editionMappingControl = new LookupListMappingControl();
            this.mapJacketConditionPage = new Divelements.WizardFramework.WizardPage();
            this.jacketConditionMappingControl = new LookupListMappingControl();
            this.mapBookConditionPage = new Divelements.WizardFramework.WizardPage();
            this.bookConditionMappingControl = new LookupListMappingControl();
            this.MapBindingPage = new Divelements.WizardFramework.WizardPage();
            this.bindingListMappingControl = new LookupListMappingControl();
            this.CustomFormatPage3_MapFields = new Divelements.WizardFramework.WizardPage();
            this.customFormatGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fieldOrderLabel = new DevExpress.XtraEditors.LabelControl();
            this.CustomFormatPage4_ReadingFile = new Divelements.WizardFramework.WizardPage();
            this.customFormatReadProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.label44 = new DevExpress.XtraEditors.LabelControl();
            this.CustomFormatPage2_FieldDelimiter = new Divelements.WizardFramework.WizardPage();
            this.commaDelimButton = new DevExpress.XtraEditors.CheckEdit();
            this.tabDelimButton = new DevExpress.XtraEditors.CheckEdit();
            this.pipeDelimButton = new DevExpress.XtraEditors.CheckEdit();
            this.tildeDelimButton = new DevExpress.XtraEditors.CheckEdit();
            this.label42 = new DevExpress.XtraEditors.LabelControl();
            this.CustomFormatPage1_FirstRowFieldHeaders = new Divelements.WizardFramework.WizardPage();
            this.label41 = new DevExpress.XtraEditors.LabelControl();
            this.fieldHeadersYes = new DevExpress.XtraEditors.CheckEdit();
            this.fieldHeadersNo = new DevExpress.XtraEditors.CheckEdit();
            this.HBFileLocationPage2 = new Divelements.WizardFramework.WizardPage();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.fileReadHBProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.HBDFileBrowseButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.HBFileLocationText2 = new DevExpress.XtraEditors.TextEdit();
            this.importOptionsDataSet = new DataSet();
            this.importActionsTable = new DataTable();
            this.actionColumn = new DataColumn();
            this.actionToPerformColumn = new DataColumn();
            this.fileProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.convertingLabel = new DevExpress.XtraEditors.LabelControl();
            this.importFileChooser = new System.Windows.Forms.OpenFileDialog();
            this.hbdataLocationChooser = new System.Windows.Forms.OpenFileDialog();
            this.wizard.SuspendLayout();
            this.introductionPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.initialImportTypeRadioGroup.Properties)).BeginInit();
            this.importFromOtherFileTypePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.otherDataTypeToImportRadioGroup.Properties)).BeginInit();
            this.filetoImportPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileEncodingDropDown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importFileTextBox.Properties)).BeginInit();
            this.formattoImportPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customFormatButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.knownFormatButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatList)).BeginInit();
            this.formatPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadProgressBar.Properties)).BeginInit();
            this.IDsChoicePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newIDsButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIDsButton.Properties)).BeginInit();
            this.mergeorzapPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.purgeYesButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeNoButton.Properties)).BeginInit();
            this.optionConfirmationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataOptionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemActionColumnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemActionToPerformColumnEdit)).BeginInit();
            this.optionConfImportPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataOptionsImporting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importFileProgressBar.Properties)).BeginInit();
            this.HBFileLocationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText.Properties)).BeginInit();
            this.mapSignaturePage.SuspendLayout();
            this.mapPrintingPage.SuspendLayout();
            this.mapEditionPage.SuspendLayout();
            this.mapJacketConditionPage.SuspendLayout();
            this.mapBookConditionPage.SuspendLayout();
            this.MapBindingPage.SuspendLayout();
            this.CustomFormatPage3_MapFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customFormatGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            this.CustomFormatPage4_ReadingFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customFormatReadProgress.Properties)).BeginInit();
            this.CustomFormatPage2_FieldDelimiter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commaDelimButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDelimButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pipeDelimButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tildeDelimButton.Properties)).BeginInit();
            this.CustomFormatPage1_FirstRowFieldHeaders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersYes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersNo.Properties)).BeginInit();
            this.HBFileLocationPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadHBProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importOptionsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importActionsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("wizard.BannerImage")));
            this.wizard.Controls.Add(this.introductionPage1);
            this.wizard.Controls.Add(this.formatPage2);
            this.wizard.Controls.Add(this.optionConfirmationPage);
            this.wizard.Controls.Add(this.optionConfImportPage);
            this.wizard.Controls.Add(this.HBFileLocationPage);
            this.wizard.Controls.Add(this.HBFileLocationPage2);
            this.wizard.Controls.Add(this.mapSignaturePage);
            this.wizard.Controls.Add(this.mapPrintingPage);
            this.wizard.Controls.Add(this.CustomFormatPage2_FieldDelimiter);
            this.wizard.Controls.Add(this.filetoImportPage);
            this.wizard.Controls.Add(this.formattoImportPage);
            this.wizard.Controls.Add(this.CustomFormatPage3_MapFields);
            this.wizard.Controls.Add(this.CustomFormatPage1_FirstRowFieldHeaders);
            this.wizard.Controls.Add(this.CustomFormatPage4_ReadingFile);
            this.wizard.Controls.Add(this.MapBindingPage);
            this.wizard.Controls.Add(this.mapBookConditionPage);
            this.wizard.Controls.Add(this.mapJacketConditionPage);
            this.wizard.Controls.Add(this.IDsChoicePage);
            this.wizard.Controls.Add(this.mergeorzapPage);
            this.wizard.Controls.Add(this.mapEditionPage);
            this.wizard.Controls.Add(this.finishPage1);
            this.wizard.Controls.Add(this.importFromOtherFileTypePage);
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.MarginImage = global::HomeBase.Properties.Resources.default_importexport_dialog;
            this.wizard.MarginImageAppearance = Divelements.WizardFramework.MarginImageAppearance.Stretched;
            this.wizard.Name = "wizard";
            this.wizard.OwnerForm = this;
            this.wizard.Size = new System.Drawing.Size(472, 361);
            this.wizard.TabIndex = 0;
            this.wizard.Cancel += new System.EventHandler(this.wizard1_Cancel);
            // 
            // introductionPage1
            // 
            this.introductionPage1.BackColor = System.Drawing.SystemColors.Window;
            this.introductionPage1.Controls.Add(this.initialImportTypeRadioGroup);
            this.introductionPage1.IntroductionText = "Start by adding your books.  Please make a decision, then click next.";
            this.introductionPage1.Location = new System.Drawing.Point(175, 71);
            this.introductionPage1.Name = "introductionPage1";
            this.introductionPage1.NextPage = this.importFromOtherFileTypePage;
            this.introductionPage1.Size = new System.Drawing.Size(275, 232);
            this.introductionPage1.TabIndex = 1004;
            this.introductionPage1.Text = "Welcome to HomeBase 3.0";
            this.introductionPage1.BeforeDisplay += new System.EventHandler(this.introductionPage1_BeforeDisplay);
            // 
            // initialImportTypeRadioGroup
            // 
            this.initialImportTypeRadioGroup.Location = new System.Drawing.Point(23, 28);
            this.initialImportTypeRadioGroup.Name = "initialImportTypeRadioGroup";
            this.initialImportTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.initialImportTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.InitialImportType.MigrateFromHB2, "Import my books from Homebase 2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.InitialImportType.OtherFileType, "Import from a different file type"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.InitialImportType.NoImportFile, "I don\'t have a file to import")});
            this.initialImportTypeRadioGroup.Size = new System.Drawing.Size(259, 96);
            this.initialImportTypeRadioGroup.TabIndex = 4;
            this.initialImportTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnImportFileTypeRadioChanged);
            // 
            // importFromOtherFileTypePage
            // 
            this.importFromOtherFileTypePage.Controls.Add(this.otherDataTypeToImportRadioGroup);
            this.importFromOtherFileTypePage.Description = "Select the type of the data to import.";
            this.importFromOtherFileTypePage.Location = new System.Drawing.Point(11, 71);
            this.importFromOtherFileTypePage.Name = "importFromOtherFileTypePage";
            this.importFromOtherFileTypePage.NextPage = this.filetoImportPage;
            this.importFromOtherFileTypePage.PreviousPage = this.introductionPage1;
            this.importFromOtherFileTypePage.Size = new System.Drawing.Size(450, 232);
            this.importFromOtherFileTypePage.TabIndex = 1042;
            this.importFromOtherFileTypePage.Text = "What type of data to import?";
            // 
            // otherDataTypeToImportRadioGroup
            // 
            this.otherDataTypeToImportRadioGroup.Location = new System.Drawing.Point(34, 26);
            this.otherDataTypeToImportRadioGroup.Name = "otherDataTypeToImportRadioGroup";
            this.otherDataTypeToImportRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.otherDataTypeToImportRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.otherDataTypeToImportRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.otherDataTypeToImportRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ImportType.Listings, "Import Listings"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ImportType.Wants, "Import Wants")});
            this.otherDataTypeToImportRadioGroup.Size = new System.Drawing.Size(259, 59);
            this.otherDataTypeToImportRadioGroup.TabIndex = 5;
            this.otherDataTypeToImportRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnOtherDataTypeToImportSelectedIndexChanged);
            // 
            // filetoImportPage
            // 
            this.filetoImportPage.Controls.Add(this.fileEncodingWhatsThisLbl);
            this.filetoImportPage.Controls.Add(this.fileEncodingDropDown);
            this.filetoImportPage.Controls.Add(this.fileEncodingLabel);
            this.filetoImportPage.Controls.Add(this.browseButton);
            this.filetoImportPage.Controls.Add(this.label6);
            this.filetoImportPage.Controls.Add(this.importFileTextBox);
            this.filetoImportPage.Description = "";
            this.filetoImportPage.Location = new System.Drawing.Point(11, 71);
            this.filetoImportPage.Name = "filetoImportPage";
            this.filetoImportPage.NextPage = this.formattoImportPage;
            this.filetoImportPage.PreviousPage = this.importFromOtherFileTypePage;
            this.filetoImportPage.Size = new System.Drawing.Size(450, 232);
            this.filetoImportPage.TabIndex = 1007;
            this.filetoImportPage.Text = "Select the file you would like to import.";
            this.filetoImportPage.TextColor = System.Drawing.SystemColors.WindowFrame;
            this.filetoImportPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.filetoImportPage_BeforeMoveNext);
            this.filetoImportPage.BeforeDisplay += new System.EventHandler(this.OnFileToImportPageBeforeDisplay);
            // 
            // fileEncodingWhatsThisLbl
            // 
            this.fileEncodingWhatsThisLbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.fileEncodingWhatsThisLbl.Appearance.Options.UseFont = true;
            this.fileEncodingWhatsThisLbl.Location = new System.Drawing.Point(319, 136);
            this.fileEncodingWhatsThisLbl.Name = "fileEncodingWhatsThisLbl";
            this.fileEncodingWhatsThisLbl.Size = new System.Drawing.Size(60, 13);
            this.fileEncodingWhatsThisLbl.TabIndex = 6;
            this.fileEncodingWhatsThisLbl.Text = "What\'s This?";
            this.fileEncodingWhatsThisLbl.ToolTip = "Some text describing it";
            this.fileEncodingWhatsThisLbl.ToolTipController = this.toolTipController.DefaultController;
            this.fileEncodingWhatsThisLbl.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.fileEncodingWhatsThisLbl.ToolTipTitle = "File Encoding";
            this.fileEncodingWhatsThisLbl.Click += new System.EventHandler(this.FileEncodingWhatsThisClicked);
            // 
            // toolTipController
            // 
            this.toolTipController.DefaultController.IconSize = DevExpress.Utils.ToolTipIconSize.Small;
            this.toolTipController.DefaultController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // fileEncodingDropDown
            // 
            this.fileEncodingDropDown.Location = new System.Drawing.Point(48, 133);
            this.fileEncodingDropDown.Name = "fileEncodingDropDown";
            this.fileEncodingDropDown.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fileEncodingDropDown.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 100),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Web Name", 100)});
            this.fileEncodingDropDown.Properties.DisplayMember = "DisplayName";
            this.fileEncodingDropDown.Properties.NullText = "";
            this.fileEncodingDropDown.Properties.PopupWidth = 400;
            this.fileEncodingDropDown.Properties.ValueMember = "Name";
            this.fileEncodingDropDown.Size = new System.Drawing.Size(264, 20);
            this.fileEncodingDropDown.TabIndex = 5;
            // 
            // fileEncodingLabel
            // 
            this.fileEncodingLabel.Location = new System.Drawing.Point(34, 113);
            this.fileEncodingLabel.Name = "fileEncodingLabel";
            this.fileEncodingLabel.Size = new System.Drawing.Size(66, 13);
            this.fileEncodingLabel.TabIndex = 4;
            this.fileEncodingLabel.Text = "File Encoding:";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(318, 76);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 24);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(34, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Select a file: ";
            // 
            // importFileTextBox
            // 
            this.importFileTextBox.Location = new System.Drawing.Point(48, 78);
            this.importFileTextBox.Name = "importFileTextBox";
            this.importFileTextBox.Size = new System.Drawing.Size(264, 20);
            this.importFileTextBox.TabIndex = 0;
            this.importFileTextBox.EditValueChanged += new System.EventHandler(this.OnImportFileTextBoxChanged);
            // 
            // formattoImportPage
            // 
            this.formattoImportPage.AllowMoveNext = false;
            this.formattoImportPage.Controls.Add(this.customFormatButton);
            this.formattoImportPage.Controls.Add(this.knownFormatButton);
            this.formattoImportPage.Controls.Add(this.formatList);
            this.formattoImportPage.Controls.Add(this.label4);
            this.formattoImportPage.Description = "";
            this.formattoImportPage.Location = new System.Drawing.Point(11, 71);
            this.formattoImportPage.Name = "formattoImportPage";
            this.formattoImportPage.NextPage = this.formatPage2;
            this.formattoImportPage.PreviousPage = this.filetoImportPage;
            this.formattoImportPage.Size = new System.Drawing.Size(450, 232);
            this.formattoImportPage.TabIndex = 1033;
            this.formattoImportPage.Text = "Select the _format of your file";
            this.formattoImportPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.formattoImportPage_BeforeMoveNext);
            this.formattoImportPage.BeforeDisplay += new System.EventHandler(this.formattoImportPage_BeforeDisplay);
            // 
            // customFormatButton
            // 
            this.customFormatButton.Location = new System.Drawing.Point(23, 174);
            this.customFormatButton.Name = "customFormatButton";
            this.customFormatButton.Properties.Caption = "File format not listed";
            this.customFormatButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.customFormatButton.Properties.RadioGroupIndex = 1;
            this.customFormatButton.Size = new System.Drawing.Size(153, 19);
            this.customFormatButton.TabIndex = 10;
            this.customFormatButton.TabStop = false;
            this.customFormatButton.CheckedChanged += new System.EventHandler(this.OnFileFormatCheckedChanged);
            // 
            // knownFormatButton
            // 
            this.knownFormatButton.Location = new System.Drawing.Point(23, 36);
            this.knownFormatButton.Name = "knownFormatButton";
            this.knownFormatButton.Properties.Caption = "File formats:";
            this.knownFormatButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.knownFormatButton.Properties.RadioGroupIndex = 1;
            this.knownFormatButton.Size = new System.Drawing.Size(138, 19);
            this.knownFormatButton.TabIndex = 9;
            this.knownFormatButton.TabStop = false;
            this.knownFormatButton.CheckedChanged += new System.EventHandler(this.OnFileFormatCheckedChanged);
            // 
            // formatList
            // 
            this.formatList.Location = new System.Drawing.Point(167, 38);
            this.formatList.Name = "formatList";
            this.formatList.Size = new System.Drawing.Size(218, 133);
            this.formatList.TabIndex = 7;
            this.formatList.SelectedIndexChanged += new System.EventHandler(this.formatList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "The file _format is:";
            // 
            // formatPage2
            // 
            this.formatPage2.AllowMoveNext = false;
            this.formatPage2.Controls.Add(this.resultLabel);
            this.formatPage2.Controls.Add(this.label3);
            this.formatPage2.Controls.Add(this.fileReadProgressBar);
            this.formatPage2.Description = "";
            this.formatPage2.Location = new System.Drawing.Point(11, 71);
            this.formatPage2.Name = "formatPage2";
            this.formatPage2.NextPage = this.IDsChoicePage;
            this.formatPage2.PreviousPage = this.CustomFormatPage3_MapFields;
            this.formatPage2.Size = new System.Drawing.Size(450, 232);
            this.formatPage2.TabIndex = 1023;
            this.formatPage2.Text = "Select the _format of your file";
            this.formatPage2.BeforeDisplay += new System.EventHandler(this.formatPage2_BeforeDisplay);
            // 
            // resultLabel
            // 
            this.resultLabel.Location = new System.Drawing.Point(176, 146);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(0, 13);
            this.resultLabel.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(34, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Reading...";
            // 
            // fileReadProgressBar
            // 
            this.fileReadProgressBar.Location = new System.Drawing.Point(35, 79);
            this.fileReadProgressBar.Name = "fileReadProgressBar";
            this.fileReadProgressBar.Properties.ShowTitle = true;
            this.fileReadProgressBar.Size = new System.Drawing.Size(376, 18);
            this.fileReadProgressBar.TabIndex = 6;
            // 
            // IDsChoicePage
            // 
            this.IDsChoicePage.Controls.Add(this.label14);
            this.IDsChoicePage.Controls.Add(this.newIDsButton);
            this.IDsChoicePage.Controls.Add(this.fileIDsButton);
            this.IDsChoicePage.Controls.Add(this.label13);
            this.IDsChoicePage.Description = "";
            this.IDsChoicePage.Location = new System.Drawing.Point(11, 71);
            this.IDsChoicePage.Name = "IDsChoicePage";
            this.IDsChoicePage.NextPage = this.mergeorzapPage;
            this.IDsChoicePage.PreviousPage = this.importFromOtherFileTypePage;
            this.IDsChoicePage.Size = new System.Drawing.Size(450, 232);
            this.IDsChoicePage.TabIndex = 1021;
            this.IDsChoicePage.Text = "Custom Data Migration Options";
            this.IDsChoicePage.BeforeDisplay += new System.EventHandler(this.IDsChoicePage_BeforeDisplay);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(104, 78);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(213, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Note: Duplicate numbers will be overwritten.";
            // 
            // newIDsButton
            // 
            this.newIDsButton.EditValue = true;
            this.newIDsButton.Location = new System.Drawing.Point(64, 112);
            this.newIDsButton.Name = "newIDsButton";
            this.newIDsButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_newIDsButton_Text;
            this.newIDsButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.newIDsButton.Properties.RadioGroupIndex = 7;
            this.newIDsButton.Size = new System.Drawing.Size(224, 19);
            this.newIDsButton.TabIndex = 2;
            this.newIDsButton.CheckedChanged += new System.EventHandler(this.newIDsButton_CheckedChanged);
            // 
            // fileIDsButton
            // 
            this.fileIDsButton.Location = new System.Drawing.Point(64, 52);
            this.fileIDsButton.Name = "fileIDsButton";
            this.fileIDsButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_fileIDsButton_Text;
            this.fileIDsButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.fileIDsButton.Properties.RadioGroupIndex = 7;
            this.fileIDsButton.Size = new System.Drawing.Size(216, 19);
            this.fileIDsButton.TabIndex = 1;
            this.fileIDsButton.TabStop = false;
            this.fileIDsButton.CheckedChanged += new System.EventHandler(this.fileIDsButton_CheckedChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(24, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Book ID Numbers:";
            // 
            // mergeorzapPage
            // 
            this.mergeorzapPage.Controls.Add(this.label16);
            this.mergeorzapPage.Controls.Add(this.purgeYesButton);
            this.mergeorzapPage.Controls.Add(this.purgeNoButton);
            this.mergeorzapPage.Controls.Add(this.label15);
            this.mergeorzapPage.Description = "";
            this.mergeorzapPage.Location = new System.Drawing.Point(11, 71);
            this.mergeorzapPage.Name = "mergeorzapPage";
            this.mergeorzapPage.NextPage = this.optionConfirmationPage;
            this.mergeorzapPage.PreviousPage = this.IDsChoicePage;
            this.mergeorzapPage.Size = new System.Drawing.Size(450, 232);
            this.mergeorzapPage.TabIndex = 1022;
            this.mergeorzapPage.Text = "Custom Data Migration Options";
            this.mergeorzapPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mergeorzapPage_BeforeMoveNext);
            this.mergeorzapPage.BeforeDisplay += new System.EventHandler(this.mergeorzapPage_BeforeDisplay);
            // 
            // label16
            // 
            this.label16.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label16.Appearance.Options.UseForeColor = true;
            this.label16.Location = new System.Drawing.Point(128, 103);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(271, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "CAUTION: Deletion of book records cannot be reversed.";
            // 
            // purgeYesButton
            // 
            this.purgeYesButton.Location = new System.Drawing.Point(72, 78);
            this.purgeYesButton.Name = "purgeYesButton";
            this.purgeYesButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_purgeYesButton_Text;
            this.purgeYesButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.purgeYesButton.Properties.RadioGroupIndex = 8;
            this.purgeYesButton.Size = new System.Drawing.Size(304, 19);
            this.purgeYesButton.TabIndex = 2;
            this.purgeYesButton.TabStop = false;
            this.purgeYesButton.CheckedChanged += new System.EventHandler(this.purgeYesButton_CheckedChanged);
            // 
            // purgeNoButton
            // 
            this.purgeNoButton.EditValue = true;
            this.purgeNoButton.Location = new System.Drawing.Point(72, 43);
            this.purgeNoButton.Name = "purgeNoButton";
            this.purgeNoButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_purgeNoButton_Text;
            this.purgeNoButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.purgeNoButton.Properties.RadioGroupIndex = 8;
            this.purgeNoButton.Size = new System.Drawing.Size(224, 19);
            this.purgeNoButton.TabIndex = 1;
            this.purgeNoButton.CheckedChanged += new System.EventHandler(this.purgeNoButton_CheckedChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(24, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(132, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Existing Homebase listings: ";
            // 
            // optionConfirmationPage
            // 
            this.optionConfirmationPage.Controls.Add(this.dataOptionsGrid);
            this.optionConfirmationPage.Controls.Add(this.label45);
            this.optionConfirmationPage.Controls.Add(this.label21);
            this.optionConfirmationPage.Description = "";
            this.optionConfirmationPage.Location = new System.Drawing.Point(11, 71);
            this.optionConfirmationPage.Name = "optionConfirmationPage";
            this.optionConfirmationPage.NextPage = this.optionConfImportPage;
            this.optionConfirmationPage.PreviousPage = this.mapSignaturePage;
            this.optionConfirmationPage.Size = new System.Drawing.Size(450, 232);
            this.optionConfirmationPage.TabIndex = 1027;
            this.optionConfirmationPage.Text = "Confirm Import Actions";
            this.optionConfirmationPage.BeforeDisplay += new System.EventHandler(this.optionConfirmationPage_BeforeDisplay);
            // 
            // dataOptionsGrid
            // 
            this.dataOptionsGrid.Location = new System.Drawing.Point(24, 26);
            this.dataOptionsGrid.MainView = this.gridView18;
            this.dataOptionsGrid.Name = "dataOptionsGrid";
            this.dataOptionsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemActionColumnEdit,
            this.repositoryItemActionToPerformColumnEdit});
            this.dataOptionsGrid.Size = new System.Drawing.Size(360, 130);
            this.dataOptionsGrid.TabIndex = 4;
            this.dataOptionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView18});
            // 
            // gridView18
            // 
            this.gridView18.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.dataActionsActionColumn,
            this.dataActionsActionToPerformColumn});
            this.gridView18.GridControl = this.dataOptionsGrid;
            this.gridView18.Name = "gridView18";
            this.gridView18.OptionsCustomization.AllowColumnMoving = false;
            this.gridView18.OptionsCustomization.AllowFilter = false;
            this.gridView18.OptionsCustomization.AllowGroup = false;
            this.gridView18.OptionsCustomization.AllowSort = false;
            this.gridView18.OptionsDetail.EnableMasterViewMode = false;
            this.gridView18.OptionsView.ShowDetailButtons = false;
            this.gridView18.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView18.OptionsView.ShowGroupPanel = false;
            this.gridView18.OptionsView.ShowIndicator = false;
            // 
            // dataActionsActionColumn
            // 
            this.dataActionsActionColumn.Caption = "Action";
            this.dataActionsActionColumn.ColumnEdit = this.repositoryItemActionColumnEdit;
            this.dataActionsActionColumn.FieldName = "ACTION";
            this.dataActionsActionColumn.Name = "dataActionsActionColumn";
            this.dataActionsActionColumn.Visible = true;
            this.dataActionsActionColumn.VisibleIndex = 0;
            // 
            // repositoryItemActionColumnEdit
            // 
            this.repositoryItemActionColumnEdit.AutoHeight = false;
            this.repositoryItemActionColumnEdit.Name = "repositoryItemActionColumnEdit";
            this.repositoryItemActionColumnEdit.ReadOnly = true;
            // 
            // dataActionsActionToPerformColumn
            // 
            this.dataActionsActionToPerformColumn.Caption = "Action To Perform";
            this.dataActionsActionToPerformColumn.ColumnEdit = this.repositoryItemActionToPerformColumnEdit;
            this.dataActionsActionToPerformColumn.FieldName = "ACTION_TO_PERFORM";
            this.dataActionsActionToPerformColumn.Name = "dataActionsActionToPerformColumn";
            this.dataActionsActionToPerformColumn.Visible = true;
            this.dataActionsActionToPerformColumn.VisibleIndex = 1;
            // 
            // repositoryItemActionToPerformColumnEdit
            // 
            this.repositoryItemActionToPerformColumnEdit.Name = "repositoryItemActionToPerformColumnEdit";
            this.repositoryItemActionToPerformColumnEdit.ReadOnly = true;
            // 
            // label45
            // 
            this.label45.Appearance.Options.UseTextOptions = true;
            this.label45.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.label45.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label45.Location = new System.Drawing.Point(24, 162);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(360, 36);
            this.label45.TabIndex = 3;
            this.label45.Text = "To change these actions, click [Back] and choose \'Custom\'. To continue with these" +
    " actions, click [Next].";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(0, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(110, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Confirm Import Actions";
            // 
            // optionConfImportPage
            // 
            this.optionConfImportPage.AllowMoveNext = false;
            this.optionConfImportPage.AllowMovePrevious = false;
            this.optionConfImportPage.Controls.Add(this.dataOptionsImporting);
            this.optionConfImportPage.Controls.Add(this.importFileProgressBar);
            this.optionConfImportPage.Controls.Add(this.importingLabel);
            this.optionConfImportPage.Controls.Add(this.label22);
            this.optionConfImportPage.Description = "";
            this.optionConfImportPage.Location = new System.Drawing.Point(11, 71);
            this.optionConfImportPage.Name = "optionConfImportPage";
            this.optionConfImportPage.NextPage = this.finishPage1;
            this.optionConfImportPage.PreviousPage = this.optionConfirmationPage;
            this.optionConfImportPage.Size = new System.Drawing.Size(450, 232);
            this.optionConfImportPage.TabIndex = 1028;
            this.optionConfImportPage.Text = "Importing Option Confirmation";
            this.optionConfImportPage.AfterDisplay += new System.EventHandler(this.optionConfImportPage_AfterDisplay);
            this.optionConfImportPage.BeforeDisplay += new System.EventHandler(this.optionConfImportPage_BeforeDisplay);
            // 
            // dataOptionsImporting
            // 
            this.dataOptionsImporting.Location = new System.Drawing.Point(24, 26);
            this.dataOptionsImporting.MainView = this.gridView19;
            this.dataOptionsImporting.Name = "dataOptionsImporting";
            this.dataOptionsImporting.Size = new System.Drawing.Size(360, 130);
            this.dataOptionsImporting.TabIndex = 6;
            this.dataOptionsImporting.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView19});
            // 
            // gridView19
            // 
            this.gridView19.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.dataActionsActionColumnImporting,
            this.dataActionsActionToPerformColumnImporting});
            this.gridView19.GridControl = this.dataOptionsImporting;
            this.gridView19.Name = "gridView19";
            this.gridView19.OptionsBehavior.Editable = false;
            this.gridView19.OptionsCustomization.AllowFilter = false;
            this.gridView19.OptionsCustomization.AllowGroup = false;
            this.gridView19.OptionsCustomization.AllowSort = false;
            this.gridView19.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView19.OptionsView.ShowGroupPanel = false;
            this.gridView19.OptionsView.ShowIndicator = false;
            // 
            // dataActionsActionColumnImporting
            // 
            this.dataActionsActionColumnImporting.Caption = "Action";
            this.dataActionsActionColumnImporting.FieldName = "ACTION";
            this.dataActionsActionColumnImporting.Name = "dataActionsActionColumnImporting";
            this.dataActionsActionColumnImporting.OptionsColumn.AllowEdit = false;
            this.dataActionsActionColumnImporting.Visible = true;
            this.dataActionsActionColumnImporting.VisibleIndex = 0;
            // 
            // dataActionsActionToPerformColumnImporting
            // 
            this.dataActionsActionToPerformColumnImporting.Caption = "Action to Perform";
            this.dataActionsActionToPerformColumnImporting.FieldName = "ACTION_TO_PERFORM";
            this.dataActionsActionToPerformColumnImporting.Name = "dataActionsActionToPerformColumnImporting";
            this.dataActionsActionToPerformColumnImporting.OptionsColumn.AllowEdit = false;
            this.dataActionsActionToPerformColumnImporting.Visible = true;
            this.dataActionsActionToPerformColumnImporting.VisibleIndex = 1;
            // 
            // importFileProgressBar
            // 
            this.importFileProgressBar.Location = new System.Drawing.Point(40, 181);
            this.importFileProgressBar.Name = "importFileProgressBar";
            this.importFileProgressBar.Properties.ShowTitle = true;
            this.importFileProgressBar.Size = new System.Drawing.Size(344, 17);
            this.importFileProgressBar.TabIndex = 5;
            // 
            // importingLabel
            // 
            this.importingLabel.Location = new System.Drawing.Point(24, 164);
            this.importingLabel.Name = "importingLabel";
            this.importingLabel.Size = new System.Drawing.Size(58, 13);
            this.importingLabel.TabIndex = 4;
            this.importingLabel.Text = "Importing...";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(0, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(188, 13);
            this.label22.TabIndex = 2;
            this.label22.Text = "You have chosen the following options:";
            // 
            // finishPage1
            // 
            this.finishPage1.AllowCancel = false;
            this.finishPage1.AllowMovePrevious = false;
            this.finishPage1.BackColor = System.Drawing.SystemColors.Window;
            this.finishPage1.FinishText = global::HomeBase.ResourceFiles.Localization.ImportWizard_finishPage1_FinishText;
            this.finishPage1.Location = new System.Drawing.Point(175, 71);
            this.finishPage1.Name = "finishPage1";
            this.finishPage1.PreviousPage = this.HBFileLocationPage;
            this.finishPage1.ProceedText = global::HomeBase.ResourceFiles.Localization.ImportWizard_finishPage1_ProceedText;
            this.finishPage1.Size = new System.Drawing.Size(275, 232);
            this.finishPage1.TabIndex = 1006;
            this.finishPage1.Text = "Success!";
            this.finishPage1.BeforeDisplay += new System.EventHandler(this.OnFinishPageBeforeDisplay);
            // 
            // HBFileLocationPage
            // 
            this.HBFileLocationPage.Controls.Add(this.HBDFileBrowseButton);
            this.HBFileLocationPage.Controls.Add(this.label8);
            this.HBFileLocationPage.Controls.Add(this.HBFileLocationText);
            this.HBFileLocationPage.Description = "";
            this.HBFileLocationPage.Location = new System.Drawing.Point(11, 71);
            this.HBFileLocationPage.Name = "HBFileLocationPage";
            this.HBFileLocationPage.NextPage = this.formatPage2;
            this.HBFileLocationPage.PreviousPage = this.introductionPage1;
            this.HBFileLocationPage.Size = new System.Drawing.Size(450, 232);
            this.HBFileLocationPage.TabIndex = 1018;
            this.HBFileLocationPage.Text = "Importing Homebase 2.3 Data";
            this.HBFileLocationPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.HBFileLocationPage_BeforeMoveNext);
            this.HBFileLocationPage.BeforeDisplay += new System.EventHandler(this.HBFileLocationPage_BeforeDisplay);
            // 
            // HBDFileBrowseButton
            // 
            this.HBDFileBrowseButton.Location = new System.Drawing.Point(288, 52);
            this.HBDFileBrowseButton.Name = "HBDFileBrowseButton";
            this.HBDFileBrowseButton.Size = new System.Drawing.Size(75, 24);
            this.HBDFileBrowseButton.TabIndex = 2;
            this.HBDFileBrowseButton.Text = "Browse";
            this.HBDFileBrowseButton.Click += new System.EventHandler(this.HBDFileBrowseButton_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Select Homebase file:";
            // 
            // HBFileLocationText
            // 
            this.HBFileLocationText.Location = new System.Drawing.Point(32, 52);
            this.HBFileLocationText.Name = "HBFileLocationText";
            this.HBFileLocationText.Size = new System.Drawing.Size(248, 20);
            this.HBFileLocationText.TabIndex = 0;
            this.HBFileLocationText.TextChanged += new System.EventHandler(this.OnHBFileLocationTextChanged);
            // 
            // mapSignaturePage
            // 
            this.mapSignaturePage.Controls.Add(this.signatureMappingControl);
            this.mapSignaturePage.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheSignatureField;
            this.mapSignaturePage.Location = new System.Drawing.Point(11, 71);
            this.mapSignaturePage.Name = "mapSignaturePage";
            this.mapSignaturePage.NextPage = this.optionConfirmationPage;
            this.mapSignaturePage.PreviousPage = this.mapPrintingPage;
            this.mapSignaturePage.Size = new System.Drawing.Size(450, 232);
            this.mapSignaturePage.TabIndex = 1035;
            this.mapSignaturePage.Text = "Custom Data Migration Options";
            this.mapSignaturePage.BeforeDisplay += new System.EventHandler(this.mapSignaturePage_BeforeDisplay);
            // 
            // signatureMappingControl
            // 
            this.signatureMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.signatureMappingControl.GroupText = "Signature Attributes";
            this.signatureMappingControl.Location = new System.Drawing.Point(0, 0);
            this.signatureMappingControl.Name = "signatureMappingControl";
            this.signatureMappingControl.Size = new System.Drawing.Size(450, 232);
            this.signatureMappingControl.TabIndex = 0;
            // 
            // mapPrintingPage
            // 
            this.mapPrintingPage.Controls.Add(this.printingMappingControl);
            this.mapPrintingPage.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_MappingThePrintingField;
            this.mapPrintingPage.Location = new System.Drawing.Point(11, 71);
            this.mapPrintingPage.Name = "mapPrintingPage";
            this.mapPrintingPage.NextPage = this.mapSignaturePage;
            this.mapPrintingPage.PreviousPage = this.mapEditionPage;
            this.mapPrintingPage.Size = new System.Drawing.Size(450, 232);
            this.mapPrintingPage.TabIndex = 1034;
            this.mapPrintingPage.Text = "Custom Data Migration Options";
            this.mapPrintingPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapPrintingPage_BeforeMoveNext);
            this.mapPrintingPage.BeforeDisplay += new System.EventHandler(this.mapPrintingPage_BeforeDisplay);
            // 
            // printingMappingControl
            // 
            this.printingMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printingMappingControl.GroupText = "Signature Attributes";
            this.printingMappingControl.Location = new System.Drawing.Point(0, 0);
            this.printingMappingControl.Name = "printingMappingControl";
            this.printingMappingControl.Size = new System.Drawing.Size(450, 232);
            this.printingMappingControl.TabIndex = 0;
            // 
            // mapEditionPage
            // 
            this.mapEditionPage.Controls.Add(this.editionMappingControl);
            this.mapEditionPage.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheEditionField;
            this.mapEditionPage.Location = new System.Drawing.Point(11, 71);
            this.mapEditionPage.Name = "mapEditionPage";
            this.mapEditionPage.NextPage = this.mapPrintingPage;
            this.mapEditionPage.PreviousPage = this.mapJacketConditionPage;
            this.mapEditionPage.Size = new System.Drawing.Size(450, 232);
            this.mapEditionPage.TabIndex = 1032;
            this.mapEditionPage.Text = "Custom Data Migration Options";
            this.mapEditionPage.BeforeDisplay += new System.EventHandler(this.mapEditionPage_BeforeDisplay);
            // 
            // editionMappingControl
            // 
            this.editionMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editionMappingControl.GroupText = "Signature Attributes";
            this.editionMappingControl.Location = new System.Drawing.Point(0, 0);
            this.editionMappingControl.Name = "editionMappingControl";
            this.editionMappingControl.Size = new System.Drawing.Size(450, 232);
            this.editionMappingControl.TabIndex = 0;
            // 
            // mapJacketConditionPage
            // 
            this.mapJacketConditionPage.Controls.Add(this.jacketConditionMappingControl);
            this.mapJacketConditionPage.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheJacketConditionField;
            this.mapJacketConditionPage.Location = new System.Drawing.Point(11, 71);
            this.mapJacketConditionPage.Name = "mapJacketConditionPage";
            this.mapJacketConditionPage.NextPage = this.mapEditionPage;
            this.mapJacketConditionPage.PreviousPage = this.mapBookConditionPage;
            this.mapJacketConditionPage.Size = new System.Drawing.Size(450, 232);
            this.mapJacketConditionPage.TabIndex = 1031;
            this.mapJacketConditionPage.Text = "Custom Data Migration Options";
            this.mapJacketConditionPage.BeforeDisplay += new System.EventHandler(this.mapJacketConditionPage_BeforeDisplay);
            // 
            // jacketConditionMappingControl
            // 
            this.jacketConditionMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jacketConditionMappingControl.GroupText = "Signature Attributes";
            this.jacketConditionMappingControl.Location = new System.Drawing.Point(0, 0);
            this.jacketConditionMappingControl.Name = "jacketConditionMappingControl";
            this.jacketConditionMappingControl.Size = new System.Drawing.Size(450, 232);
            this.jacketConditionMappingControl.TabIndex = 0;
            // 
            // mapBookConditionPage
            // 
            this.mapBookConditionPage.Controls.Add(this.bookConditionMappingControl);
            this.mapBookConditionPage.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheBookConditionField;
            this.mapBookConditionPage.Location = new System.Drawing.Point(11, 71);
            this.mapBookConditionPage.Name = "mapBookConditionPage";
            this.mapBookConditionPage.NextPage = this.mapJacketConditionPage;
            this.mapBookConditionPage.PreviousPage = this.MapBindingPage;
            this.mapBookConditionPage.Size = new System.Drawing.Size(450, 232);
            this.mapBookConditionPage.TabIndex = 1030;
            this.mapBookConditionPage.Text = "Custom Data Migration Options";
            this.mapBookConditionPage.BeforeDisplay += new System.EventHandler(this.mapBookConditionPage_BeforeDisplay);
            // 
            // bookConditionMappingControl
            // 
            this.bookConditionMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bookConditionMappingControl.GroupText = "Signature Attributes";
            this.bookConditionMappingControl.Location = new System.Drawing.Point(0, 0);
            this.bookConditionMappingControl.Name = "bookConditionMappingControl";
            this.bookConditionMappingControl.Size = new System.Drawing.Size(450, 232);
            this.bookConditionMappingControl.TabIndex = 0;
            // 
            // MapBindingPage
            // 
            this.MapBindingPage.Controls.Add(this.bindingListMappingControl);
            this.MapBindingPage.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_MappingTheBindingField;
            this.MapBindingPage.Location = new System.Drawing.Point(11, 71);
            this.MapBindingPage.Name = "MapBindingPage";
            this.MapBindingPage.NextPage = this.mapBookConditionPage;
            this.MapBindingPage.PreviousPage = this.mergeorzapPage;
            this.MapBindingPage.Size = new System.Drawing.Size(450, 232);
            this.MapBindingPage.TabIndex = 1029;
            this.MapBindingPage.Text = "Custom Data Migration Options";
            this.MapBindingPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.mapBindingPage_BeforeMoveNext);
            this.MapBindingPage.BeforeDisplay += new System.EventHandler(this.mapBindingPage_BeforeDisplay);
            // 
            // bindingListMappingControl
            // 
            this.bindingListMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bindingListMappingControl.GroupText = "Signature Attributes";
            this.bindingListMappingControl.Location = new System.Drawing.Point(0, 0);
            this.bindingListMappingControl.Name = "bindingListMappingControl";
            this.bindingListMappingControl.Size = new System.Drawing.Size(450, 232);
            this.bindingListMappingControl.TabIndex = 1;
            // 
            // CustomFormatPage3_MapFields
            // 
            this.CustomFormatPage3_MapFields.Controls.Add(this.customFormatGrid);
            this.CustomFormatPage3_MapFields.Controls.Add(this.fieldOrderLabel);
            this.CustomFormatPage3_MapFields.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_FieldOrderPage_Description;
            this.CustomFormatPage3_MapFields.Location = new System.Drawing.Point(11, 71);
            this.CustomFormatPage3_MapFields.Name = "CustomFormatPage3_MapFields";
            this.CustomFormatPage3_MapFields.NextPage = this.CustomFormatPage4_ReadingFile;
            this.CustomFormatPage3_MapFields.PreviousPage = this.CustomFormatPage2_FieldDelimiter;
            this.CustomFormatPage3_MapFields.Size = new System.Drawing.Size(450, 232);
            this.CustomFormatPage3_MapFields.TabIndex = 1039;
            this.CustomFormatPage3_MapFields.Text = "Custom Format";
            this.CustomFormatPage3_MapFields.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.CustomFormatPage3_BeforeMoveNext);
            this.CustomFormatPage3_MapFields.BeforeDisplay += new System.EventHandler(this.CustomFormatPage3_BeforeDisplay);
            // 
            // customFormatGrid
            // 
            this.customFormatGrid.Location = new System.Drawing.Point(32, 29);
            this.customFormatGrid.MainView = this.gridView11;
            this.customFormatGrid.Name = "customFormatGrid";
            this.customFormatGrid.Size = new System.Drawing.Size(384, 181);
            this.customFormatGrid.TabIndex = 28;
            this.customFormatGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView11});
            // 
            // gridView11
            // 
            this.gridView11.GridControl = this.customFormatGrid;
            this.gridView11.Name = "gridView11";
            this.gridView11.OptionsCustomization.AllowFilter = false;
            this.gridView11.OptionsCustomization.AllowGroup = false;
            this.gridView11.OptionsCustomization.AllowSort = false;
            this.gridView11.OptionsView.ShowGroupPanel = false;
            // 
            // fieldOrderLabel
            // 
            this.fieldOrderLabel.Location = new System.Drawing.Point(32, 10);
            this.fieldOrderLabel.Name = "fieldOrderLabel";
            this.fieldOrderLabel.Size = new System.Drawing.Size(57, 13);
            this.fieldOrderLabel.TabIndex = 24;
            this.fieldOrderLabel.Text = "Field Order:";
            // 
            // CustomFormatPage4_ReadingFile
            // 
            this.CustomFormatPage4_ReadingFile.Controls.Add(this.customFormatReadProgress);
            this.CustomFormatPage4_ReadingFile.Controls.Add(this.label44);
            this.CustomFormatPage4_ReadingFile.Description = "";
            this.CustomFormatPage4_ReadingFile.Location = new System.Drawing.Point(11, 71);
            this.CustomFormatPage4_ReadingFile.Name = "CustomFormatPage4_ReadingFile";
            this.CustomFormatPage4_ReadingFile.NextPage = this.IDsChoicePage;
            this.CustomFormatPage4_ReadingFile.PreviousPage = this.CustomFormatPage3_MapFields;
            this.CustomFormatPage4_ReadingFile.Size = new System.Drawing.Size(450, 232);
            this.CustomFormatPage4_ReadingFile.TabIndex = 1040;
            this.CustomFormatPage4_ReadingFile.Text = "Custom Format";
            this.CustomFormatPage4_ReadingFile.BeforeDisplay += new System.EventHandler(this.CustomFormatPage4_BeforeDisplay);
            // 
            // customFormatReadProgress
            // 
            this.customFormatReadProgress.Location = new System.Drawing.Point(48, 95);
            this.customFormatReadProgress.Name = "customFormatReadProgress";
            this.customFormatReadProgress.Properties.ShowTitle = true;
            this.customFormatReadProgress.Size = new System.Drawing.Size(336, 17);
            this.customFormatReadProgress.TabIndex = 1;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(16, 26);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(116, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Validating file _format...";
            // 
            // CustomFormatPage2_FieldDelimiter
            // 
            this.CustomFormatPage2_FieldDelimiter.Controls.Add(this.commaDelimButton);
            this.CustomFormatPage2_FieldDelimiter.Controls.Add(this.tabDelimButton);
            this.CustomFormatPage2_FieldDelimiter.Controls.Add(this.pipeDelimButton);
            this.CustomFormatPage2_FieldDelimiter.Controls.Add(this.tildeDelimButton);
            this.CustomFormatPage2_FieldDelimiter.Controls.Add(this.label42);
            this.CustomFormatPage2_FieldDelimiter.Description = global::HomeBase.ResourceFiles.Localization.ImportWizard_CustomFormat_Delimiter;
            this.CustomFormatPage2_FieldDelimiter.Location = new System.Drawing.Point(11, 71);
            this.CustomFormatPage2_FieldDelimiter.Name = "CustomFormatPage2_FieldDelimiter";
            this.CustomFormatPage2_FieldDelimiter.NextPage = this.CustomFormatPage3_MapFields;
            this.CustomFormatPage2_FieldDelimiter.PreviousPage = this.CustomFormatPage1_FirstRowFieldHeaders;
            this.CustomFormatPage2_FieldDelimiter.Size = new System.Drawing.Size(450, 232);
            this.CustomFormatPage2_FieldDelimiter.TabIndex = 1038;
            this.CustomFormatPage2_FieldDelimiter.Text = "Custom Format";
            this.CustomFormatPage2_FieldDelimiter.BeforeDisplay += new System.EventHandler(this.OnBeforeCustomFormatPage2Display);
            // 
            // commaDelimButton
            // 
            this.commaDelimButton.Location = new System.Drawing.Point(48, 68);
            this.commaDelimButton.Name = "commaDelimButton";
            this.commaDelimButton.Properties.Caption = "Comma";
            this.commaDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.commaDelimButton.Properties.RadioGroupIndex = 4;
            this.commaDelimButton.Size = new System.Drawing.Size(104, 19);
            this.commaDelimButton.TabIndex = 12;
            this.commaDelimButton.TabStop = false;
            this.commaDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
            // 
            // tabDelimButton
            // 
            this.tabDelimButton.Location = new System.Drawing.Point(48, 43);
            this.tabDelimButton.Name = "tabDelimButton";
            this.tabDelimButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_tabDelimButton;
            this.tabDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.tabDelimButton.Properties.RadioGroupIndex = 4;
            this.tabDelimButton.Size = new System.Drawing.Size(72, 19);
            this.tabDelimButton.TabIndex = 9;
            this.tabDelimButton.TabStop = false;
            this.tabDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
            // 
            // pipeDelimButton
            // 
            this.pipeDelimButton.Location = new System.Drawing.Point(48, 118);
            this.pipeDelimButton.Name = "pipeDelimButton";
            this.pipeDelimButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_pipDelimButton;
            this.pipeDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.pipeDelimButton.Properties.RadioGroupIndex = 4;
            this.pipeDelimButton.Size = new System.Drawing.Size(104, 19);
            this.pipeDelimButton.TabIndex = 11;
            this.pipeDelimButton.TabStop = false;
            this.pipeDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
            // 
            // tildeDelimButton
            // 
            this.tildeDelimButton.Location = new System.Drawing.Point(48, 93);
            this.tildeDelimButton.Name = "tildeDelimButton";
            this.tildeDelimButton.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_tildeDelimButton;
            this.tildeDelimButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.tildeDelimButton.Properties.RadioGroupIndex = 4;
            this.tildeDelimButton.Size = new System.Drawing.Size(72, 19);
            this.tildeDelimButton.TabIndex = 10;
            this.tildeDelimButton.TabStop = false;
            this.tildeDelimButton.CheckedChanged += new System.EventHandler(this.OnSelectedDelimiterChanged);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 9);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(207, 13);
            this.label42.TabIndex = 8;
            this.label42.Text = "How are your fields seperated (_delimiter)?";
            // 
            // CustomFormatPage1_FirstRowFieldHeaders
            // 
            this.CustomFormatPage1_FirstRowFieldHeaders.Controls.Add(this.label41);
            this.CustomFormatPage1_FirstRowFieldHeaders.Controls.Add(this.fieldHeadersYes);
            this.CustomFormatPage1_FirstRowFieldHeaders.Controls.Add(this.fieldHeadersNo);
            this.CustomFormatPage1_FirstRowFieldHeaders.Description = "";
            this.CustomFormatPage1_FirstRowFieldHeaders.Location = new System.Drawing.Point(11, 71);
            this.CustomFormatPage1_FirstRowFieldHeaders.Name = "CustomFormatPage1_FirstRowFieldHeaders";
            this.CustomFormatPage1_FirstRowFieldHeaders.NextPage = this.CustomFormatPage2_FieldDelimiter;
            this.CustomFormatPage1_FirstRowFieldHeaders.PreviousPage = this.introductionPage1;
            this.CustomFormatPage1_FirstRowFieldHeaders.Size = new System.Drawing.Size(450, 232);
            this.CustomFormatPage1_FirstRowFieldHeaders.TabIndex = 1037;
            this.CustomFormatPage1_FirstRowFieldHeaders.Text = "Custom Format";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 9);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(212, 13);
            this.label41.TabIndex = 2;
            this.label41.Text = "The first row of data includes field headers: ";
            // 
            // fieldHeadersYes
            // 
            this.fieldHeadersYes.Location = new System.Drawing.Point(48, 43);
            this.fieldHeadersYes.Name = "fieldHeadersYes";
            this.fieldHeadersYes.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_yesLabel;
            this.fieldHeadersYes.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.fieldHeadersYes.Properties.RadioGroupIndex = 3;
            this.fieldHeadersYes.Size = new System.Drawing.Size(104, 19);
            this.fieldHeadersYes.TabIndex = 1;
            this.fieldHeadersYes.TabStop = false;
            this.fieldHeadersYes.CheckedChanged += new System.EventHandler(this.fieldHeadersYes_CheckedChanged);
            // 
            // fieldHeadersNo
            // 
            this.fieldHeadersNo.EditValue = true;
            this.fieldHeadersNo.Location = new System.Drawing.Point(48, 78);
            this.fieldHeadersNo.Name = "fieldHeadersNo";
            this.fieldHeadersNo.Properties.Caption = global::HomeBase.ResourceFiles.Localization.ImportWizard_noLabel;
            this.fieldHeadersNo.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.fieldHeadersNo.Properties.RadioGroupIndex = 3;
            this.fieldHeadersNo.Size = new System.Drawing.Size(104, 19);
            this.fieldHeadersNo.TabIndex = 0;
            this.fieldHeadersNo.CheckedChanged += new System.EventHandler(this.fieldHeadersNo_CheckedChanged);
            // 
            // HBFileLocationPage2
            // 
            this.HBFileLocationPage2.AllowMoveNext = false;
            this.HBFileLocationPage2.Controls.Add(this.label1);
            this.HBFileLocationPage2.Controls.Add(this.fileReadHBProgressBar);
            this.HBFileLocationPage2.Controls.Add(this.HBDFileBrowseButton2);
            this.HBFileLocationPage2.Controls.Add(this.label18);
            this.HBFileLocationPage2.Controls.Add(this.HBFileLocationText2);
            this.HBFileLocationPage2.Description = "";
            this.HBFileLocationPage2.Location = new System.Drawing.Point(11, 71);
            this.HBFileLocationPage2.Name = "HBFileLocationPage2";
            this.HBFileLocationPage2.NextPage = this.IDsChoicePage;
            this.HBFileLocationPage2.PreviousPage = this.HBFileLocationPage;
            this.HBFileLocationPage2.Size = new System.Drawing.Size(450, 232);
            this.HBFileLocationPage2.TabIndex = 1024;
            this.HBFileLocationPage2.Text = "Importing Homebase 2.3 Data";
            this.HBFileLocationPage2.BeforeDisplay += new System.EventHandler(this.HBFileLocationPage2_BeforeDisplay);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Reading...";
            // 
            // fileReadHBProgressBar
            // 
            this.fileReadHBProgressBar.Location = new System.Drawing.Point(32, 146);
            this.fileReadHBProgressBar.Name = "fileReadHBProgressBar";
            this.fileReadHBProgressBar.Properties.ShowTitle = true;
            this.fileReadHBProgressBar.Size = new System.Drawing.Size(336, 18);
            this.fileReadHBProgressBar.TabIndex = 8;
            // 
            // HBDFileBrowseButton2
            // 
            this.HBDFileBrowseButton2.Location = new System.Drawing.Point(288, 52);
            this.HBDFileBrowseButton2.Name = "HBDFileBrowseButton2";
            this.HBDFileBrowseButton2.Size = new System.Drawing.Size(75, 24);
            this.HBDFileBrowseButton2.TabIndex = 7;
            this.HBDFileBrowseButton2.Text = "Browse";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(103, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "Select Homebase file:";
            // 
            // HBFileLocationText2
            // 
            this.HBFileLocationText2.Location = new System.Drawing.Point(32, 52);
            this.HBFileLocationText2.Name = "HBFileLocationText2";
            this.HBFileLocationText2.Size = new System.Drawing.Size(248, 20);
            this.HBFileLocationText2.TabIndex = 5;
            // 
            // importOptionsDataSet
            // 
            this.importOptionsDataSet.DataSetName = "ImportOptionsDataSet";
            this.importOptionsDataSet.Tables.AddRange(new DataTable[] {
            this.importActionsTable});
            // 
            // importActionsTable
            // 
            this.importActionsTable.Columns.AddRange(new DataColumn[] {
            this.actionColumn,
            this.actionToPerformColumn});
            this.importActionsTable.TableName = "ImportActions";
            // 
            // actionColumn
            // 
            this.actionColumn.Caption = "Action";
            this.actionColumn.ColumnName = "ACTION";
            // 
            // actionToPerformColumn
            // 
            this.actionToPerformColumn.Caption = "Action To Perform";
            this.actionToPerformColumn.ColumnName = "ACTION_TO_PERFORM";
            // 
            // fileProgressBar
            // 
            this.fileProgressBar.Location = new System.Drawing.Point(0, 0);
            this.fileProgressBar.Name = "fileProgressBar";
            this.fileProgressBar.Properties.ShowTitle = true;
            this.fileProgressBar.Size = new System.Drawing.Size(100, 18);
            this.fileProgressBar.TabIndex = 0;
            // 
            // convertingLabel
            // 
            this.convertingLabel.Location = new System.Drawing.Point(0, 0);
            this.convertingLabel.Name = "convertingLabel";
            this.convertingLabel.Size = new System.Drawing.Size(0, 13);
            this.convertingLabel.TabIndex = 0;
            // 
            // ImportWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(472, 361);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(488, 405);
            this.MinimumSize = new System.Drawing.Size(478, 385);
            this.Name = "ImportWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Wizard";
            this.wizard.ResumeLayout(false);
            this.introductionPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.initialImportTypeRadioGroup.Properties)).EndInit();
            this.importFromOtherFileTypePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.otherDataTypeToImportRadioGroup.Properties)).EndInit();
            this.filetoImportPage.ResumeLayout(false);
            this.filetoImportPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileEncodingDropDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importFileTextBox.Properties)).EndInit();
            this.formattoImportPage.ResumeLayout(false);
            this.formattoImportPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customFormatButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.knownFormatButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatList)).EndInit();
            this.formatPage2.ResumeLayout(false);
            this.formatPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadProgressBar.Properties)).EndInit();
            this.IDsChoicePage.ResumeLayout(false);
            this.IDsChoicePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newIDsButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIDsButton.Properties)).EndInit();
            this.mergeorzapPage.ResumeLayout(false);
            this.mergeorzapPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.purgeYesButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeNoButton.Properties)).EndInit();
            this.optionConfirmationPage.ResumeLayout(false);
            this.optionConfirmationPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataOptionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemActionColumnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemActionToPerformColumnEdit)).EndInit();
            this.optionConfImportPage.ResumeLayout(false);
            this.optionConfImportPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataOptionsImporting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importFileProgressBar.Properties)).EndInit();
            this.HBFileLocationPage.ResumeLayout(false);
            this.HBFileLocationPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText.Properties)).EndInit();
            this.mapSignaturePage.ResumeLayout(false);
            this.mapPrintingPage.ResumeLayout(false);
            this.mapEditionPage.ResumeLayout(false);
            this.mapJacketConditionPage.ResumeLayout(false);
            this.mapBookConditionPage.ResumeLayout(false);
            this.MapBindingPage.ResumeLayout(false);
            this.CustomFormatPage3_MapFields.ResumeLayout(false);
            this.CustomFormatPage3_MapFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customFormatGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            this.CustomFormatPage4_ReadingFile.ResumeLayout(false);
            this.CustomFormatPage4_ReadingFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customFormatReadProgress.Properties)).EndInit();
            this.CustomFormatPage2_FieldDelimiter.ResumeLayout(false);
            this.CustomFormatPage2_FieldDelimiter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commaDelimButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDelimButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pipeDelimButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tildeDelimButton.Properties)).EndInit();
            this.CustomFormatPage1_FirstRowFieldHeaders.ResumeLayout(false);
            this.CustomFormatPage1_FirstRowFieldHeaders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersYes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldHeadersNo.Properties)).EndInit();
            this.HBFileLocationPage2.ResumeLayout(false);
            this.HBFileLocationPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadHBProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HBFileLocationText2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importOptionsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importActionsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
