/*
 * Sets up the state behind a multi-page import wizard that brings records into HomeBase from a
 * file. The constructor first builds the designer controls and localized text and calls
 * InitializeWorkers, then creates a ConversionSetup around _importFileWorker. That setup object is
 * the hub the rest of the class talks to: it supplies the lookup lists read from file, and its
 * checker and writer objects raise the status events that drive the form's progress bars. Defaults
 * select a HomeBase 2.3 data file, typical options and a tab delimiter. Closing the form asks the
 * setup to remove its temporary files.
 */
using System.Data;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using Divelements.WizardFramework;
using HomeBase.ResourceFiles;
using HomeBase.ConversionEngine;
using HomeBase.DataModel.Xpo;

namespace HomeBase.ImportWizard
{
    public partial class ImportWizardForm : XtraForm
    {
        #region fields


        /// <summary>
        /// Controls built by InitializeComponent: the wizard pages, labels, check boxes, grids and
        /// progress bars that the wizard steps show and read.
        /// </summary>
        private IntroductionPage introductionPage1;
        private FinishPage finishPage1;
        private LabelControl label6;
        private SimpleButton browseButton;
        private System.Windows.Forms.OpenFileDialog importFileChooser;
        private TextEdit importFileTextBox;
		private LabelControl importConvertText;
		private LabelControl convertingLabel;
        private System.Windows.Forms.RichTextBox fileContentsPreview;
		private System.Windows.Forms.OpenFileDialog hbdataLocationChooser;
		private LabelControl label7;
		private ProgressBarControl importProgressBar;
		private Wizard       wizard;
		private WizardPage HBFileLocationPage;
		private LabelControl label8;
		private SimpleButton HBDFileBrowseButton;
		private TextEdit HBFileLocationText;
		private ProgressBarControl fileProgressBar;
		private WizardPage dataOptionsPage;
		private LabelControl label10;
		private CheckEdit typicalButton;
		private CheckEdit customButton;
		private LabelControl label12;
		private LabelControl label13;
		private CheckEdit fileIDsButton;
		private CheckEdit newIDsButton;
		private LabelControl label14;
		private WizardPage mergeorzapPage;
		private LabelControl label15;
		private CheckEdit purgeYesButton;
		private CheckEdit purgeNoButton;
		private LabelControl label16;
		private WizardPage IDsChoicePage;
		private WizardPage importHBDataPage;
		private WizardPage HBFileLocationPage2;
		private LabelControl label1;
		private LabelControl label18;
		private TextEdit HBFileLocationText2;
		private SimpleButton HBDFileBrowseButton2;
		private LabelControl importHBFileLabel;
		private LabelControl label21;
		private SimpleButton cancelHBImportButton;
		private ProgressBarControl fileReadHBProgressBar;
		private WizardPage optionConfirmationPage;
		private LabelControl resultLabel;
		private LabelControl label3;
		private ProgressBarControl fileReadProgressBar;
		private LabelControl label22;
		private ProgressBarControl importFileProgressBar;
		private WizardPage optionConfImportPage;
		private LabelControl label24;
		private LabelControl label26;
		private WizardPage MapBindingPage;
		private LabelControl label27;
		private LabelControl label29;
		private WizardPage mapJacketConditionPage;
		private LabelControl label30;
		private LabelControl label32;
		private WizardPage mapEditionPage;
		private LabelControl label33;
		private LabelControl label35;
		private DevExpress.XtraEditors.ListBoxControl formatList;
		private LabelControl label4;
		private CheckEdit knownFormatButton;
		private CheckEdit customFormatButton;
		private WizardPage filetoImportPage;
		private WizardPage formatPage2;
		private WizardPage formattoImportPage;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private WizardPage mapBookConditionPage;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
		private WizardPage mapPrintingPage;
		private WizardPage mapSignaturePage;
		private LabelControl label19;
		private LabelControl label36;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
		private LabelControl label37;
		private LabelControl label39;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
		private LabelControl label41;
		private CheckEdit fieldHeadersNo;
		private CheckEdit fieldHeadersYes;
		private CheckEdit tabDelimButton;
		private CheckEdit tildeDelimButton;
        private LabelControl label42;
		private LabelControl fieldOrderLabel;
		private WizardPage CustomFormatPage1;
		private WizardPage CustomFormatPage2;
		private WizardPage CustomFormatPage3;
		private DevExpress.XtraEditors.SpinEdit numFieldsUpDown;
		private WizardPage CustomFormatPage4;
		private LabelControl label44;
		private ProgressBarControl customFormatReadProgress;
		private LabelControl label45;
		private LabelControl numFieldsLabel;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
		private DevExpress.XtraGrid.GridControl customFormatGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
		private DevExpress.XtraGrid.GridControl bindingMapGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
		private DevExpress.XtraGrid.GridControl bookConditionMapGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        private DevExpress.XtraGrid.GridControl jacketConditionMapGrid;
		private DevExpress.XtraGrid.GridControl editionMapGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView15;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView16;
		private DevExpress.XtraGrid.GridControl printingMapGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView17;
		private DevExpress.XtraGrid.GridControl signatureMapGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView18;
		private DevExpress.XtraGrid.GridControl dataOptionsGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView19;
		private DevExpress.XtraGrid.GridControl dataOptionsImporting;
		private CheckEdit pipeDelimButton;
		private System.Windows.Forms.OpenFileDialog hb3LocationChooser;
		private LabelControl importingLabel;
		private DevExpress.XtraEditors.RadioGroup importFileTypeRadioGroup;
		private LabelControl label11;
		private CheckEdit commaDelimButton;
		private WizardPage customFileOrientationPage;
		private LabelControl labelControl1;
		private LabelControl labelControl3;
		private LabelControl labelControl2;
		private CheckEdit verticalFileCheckEdit;
		private CheckEdit horizontalFileCheckEdit;
		private CheckEdit startOtherCheckEdit;
		private CheckEdit startBlankLineCheckEdit;
		private CheckEdit endOtherCheckEdit;
		private CheckEdit endBlankLineCheckEdit;
        private DevExpress.XtraEditors.TextEdit endOtherTextEdit;
        private DevExpress.XtraEditors.TextEdit startOtherTextEdit;
        private System.Data.DataView dataOptionsView;

        /// <summary>
        /// List of Header Records for each Field
        /// </summary>
        private System.Collections.Generic.List<string> _arrstr = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Header for each Field in a file
        /// </summary>
        private System.Collections.Generic.List<string> _fieldHeaders = new System.Collections.Generic.List<string>();

        /// <summary>
        /// List of Fields in a Book.
        /// </summary>
        private System.Collections.Generic.List<DisplayableFieldMapping> _bookFields = new System.Collections.Generic.List<DisplayableFieldMapping>();

        /// <summary>
        /// Each flag starts true and covers one mapping category (bindings, conditions, editions,
        /// printings, signatures).
        /// </summary>
        private bool _allBindingsMapped = true;
        private bool _allBookConditionsMapped = true;
        private bool _allJacketConditionsMapped = true;
        private bool _allEditionsMapped = true;
        private bool _allPrintingsMapped = true;
        private bool _allSignaturesMapped = true;

        /// <summary>
        /// Current lookup item for each category that has one; editions have no matching field
        /// here.
        /// </summary>
        private LookupListItem _bindingMapItem;
        private LookupListItem _bookConditionMapItem;
        private LookupListItem _jacketConditionMapItem;
        private LookupListItem _printingMapItem;
        private LookupListItem _signatureMapItem;

        /// <summary>
        /// The names suggest the file being imported and the chosen HomeBase 2.x data file, but the
        /// constructor sets only _importFile and _selectedHB2DataFile, to empty strings, so empty
        /// means nothing chosen yet.
        /// </summary>
        private string _importFileName;

        /// <summary>
        /// Created once per form in the constructor and held for its whole life; its events are
        /// hooked up in the constructor and its cleanup runs on closing.
        /// </summary>
        private ConversionSetup _setup;

        private string _selectedHB2DataFile;

        private string _importFile;

        /// <summary>
        /// These flags start false, unlike the _all...Mapped flags, which start true; the
        /// constructor leaves both sets at these starting values.
        /// </summary>
        private bool _bindingOptionsExist = false;

        private bool _bookConditionOptionsExist = false;

        private bool _jacketConditionOptionsExist = false;

        private bool _editionOptionsExist = false;

        private bool _printingOptionsExist = false;

        private bool _signatureOptionsExist = false;

        /// <summary>
        /// List of formats that HomeBase supports.
        /// </summary>
        private System.Collections.Generic.List<ImportFormatItem> _supportedFormats = new System.Collections.Generic.List<ImportFormatItem>();

        /// <summary>
        /// Choices the wizard pages collect; the constructor gives _importFileType, _importType,
        /// _typicalSelected, _useFieldHeaders and _delimiter their starting values, and leaves
        /// _format and _numFields at null and zero.
        /// </summary>
        private string _format;

        private ImportFileType _importFileType;

        private ImportType _importType;

        private bool _typicalSelected;

        private bool _useFieldHeaders;

        private string _delimiter;

        private int _numFields;

        /// <summary>
        /// Static, yet the constructor assigns them anew, so every form built replaces the shared
        /// arrays with new arrays holding the same literals.
        /// </summary>
        private static string[] firstEdStrings;
		private static string[] secondEdStrings;
		private static string[] thirdEdStrings;
		private static string[] fourthEdStrings;
		private static string[] fifthEdStrings;
		
		/// <summary>
		/// One general table plus one table per mapping category, each created empty in the
		/// constructor with no columns.
		/// </summary>
		private DataTable _dataTable;
		/// <summary>
		/// Per-category display counts; nothing shown here sets them, so they start at zero.
		/// </summary>
		private int _displayedBindingsCount;
		private int _displayedBookConditionsCount;
		private int _displayedJackConditionsCount;
		private int _displayedEditionsCount;
		private int _displayedPrintingsCount;
		private int _displayedSignaturesCount;
		private DataTable _bindingDataTable;
		private DataTable _bookConditionDataTable;
		private DataTable _jacketConditionDataTable;
		private DataTable _editionDataTable;
		private DataTable _printingDataTable;
		private DataTable _signatureDataTable;
        /// <summary>
        /// Background workers for the import, the HomeBase 2.x file read and the general file read;
        /// none has an initializer here, so the calls at the start of the constructor are the only
        /// shown code that runs before ConversionSetup receives _importFileWorker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _importFileWorker;
		private System.ComponentModel.BackgroundWorker _readHB2FileWorker;
		private System.ComponentModel.BackgroundWorker _readFileWorker;

        /// <summary>
        /// Lookup values the constructor takes from ConversionSetup, one list per category plus
        /// _fileLocationList at the end.
        /// </summary>
        private ArrayList _bindinglist;
        private ArrayList _conditionlist;
        private ArrayList _jconditionlist;
        private ArrayList _editionlist;
        private ArrayList _printinglist;
        private ArrayList _signedlist;

        /// <summary>
        /// Readonly, so they can only be set in the constructor, which makes each one a two-element
        /// row: the category's localized label first, then an empty string as the second value.
        /// </summary>
        private readonly string[] _bindingOptionsRow;
        private readonly string[] _bookConditionOptionsRow;
		private readonly string[] _jacketConditionOptionsRow;
        private readonly string[] _editionOptionsRow;
        private readonly string[] _printingOptionsRow;
        private readonly string[] _signatureOptionsRow;

        /// <summary>
        /// One empty Hashtable per mapping category, created in the constructor and not filled by
        /// any code shown here.
        /// </summary>
        private System.Collections.Hashtable _bindingMappings;
        private System.Collections.Hashtable _bookConditionMappings;
        private System.Collections.Hashtable _jacketConditionMappings;
        private System.Collections.Hashtable _editionMappings;
        private System.Collections.Hashtable _printingMappings;
        private System.Collections.Hashtable _signatureMappings;

        /// <summary>
        /// Locations list, read from the setup together with the other lookup lists.
        /// </summary>
        private ArrayList _fileLocationList;

        #endregion fields


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Order matters here: controls must exist before text, page links and handlers touch them,
		/// and the setup must exist before its lists are read and its events hooked.
		/// </summary>
		public ImportWizardForm()
		{
			//
			// Required for Windows Form Designer support
			//
			
			InitializeComponent();
			// Both calls run after InitializeComponent and before _setup is created, so
			// ConversionSetup gets the worker field as these calls leave it.
			InitializeLocalizedText();
            InitializeWorkers();
            _setup = new ConversionSetup(_importFileWorker);
            // Empty rather than null, so later string checks on these paths need no null guard.
            _selectedHB2DataFile = "";
            _importFile = "";
            // Default is a HomeBase 2.3 data file with typical options, no field headers, and the
            // delimiter stored as the literal token "[TAB]" rather than a tab character.
            _importFileType = ImportFileType.Homebase23DataFile;
            _importType = ImportType.HomeBase23;
			_typicalSelected = true;
			_useFieldHeaders = false;
			_delimiter = "[TAB]";

            // Created empty here so the mapping pages can add entries without null checks.
            _bindingMappings = new System.Collections.Hashtable();
            _bookConditionMappings = new System.Collections.Hashtable();
            _jacketConditionMappings = new System.Collections.Hashtable();
            _editionMappings = new System.Collections.Hashtable();
            _printingMappings = new System.Collections.Hashtable();
            _signatureMappings = new System.Collections.Hashtable();

            // Each call returns an ArrayList from the setup; the results are kept as-is and not
            // copied here.
            _bindinglist = _setup.getBindingsFromFile();
            _conditionlist = _setup.getBookConditionsFromFile();
            _jconditionlist = _setup.getJacketConditionsFromFile();
            _editionlist = _setup.getEditionsFromFile();
            _printinglist = _setup.getPrintingsFromFile();
            _signedlist = _setup.getSignedListFromFile();
            _fileLocationList = _setup.getLocationsFromFile();
			
			// Every table starts with no columns or rows.
			_dataTable = new DataTable();
			_bindingDataTable = new DataTable();
			_bookConditionDataTable = new DataTable();
			_jacketConditionDataTable = new DataTable();
			_editionDataTable = new DataTable();
			_printingDataTable = new DataTable();
			_signatureDataTable = new DataTable();
            // Each category gets the same layout, [label, ""], e.g. _bindingOptionsRow holds
            // {Localization.ImportWizard_bindingLabel, ""}.
            _bindingOptionsRow = new string[2];
            _bindingOptionsRow[0] = Localization.ImportWizard_bindingLabel;
            _bindingOptionsRow[1] = "";
            _bookConditionOptionsRow = new string[2];
            _bookConditionOptionsRow[0] = Localization.ImportWizard_bookConditionLabel;
            _bookConditionOptionsRow[1] = "";
            _jacketConditionOptionsRow = new string[2];
            _jacketConditionOptionsRow[0] = Localization.ImportWizard_jacketConditionLabel;
            _jacketConditionOptionsRow[1] = "";
            _editionOptionsRow = new string[2];
            _editionOptionsRow[0] = Localization.ImportWizard_editionLabel;
            _editionOptionsRow[1] = "";
            _printingOptionsRow = new string[2];
            _printingOptionsRow[0] = Localization.ImportWizard_printingLabel;
            _printingOptionsRow[1] = "";
            _signatureOptionsRow = new string[2];
            _signatureOptionsRow[0] = Localization.ImportWizard_signatureLabel;
            _signatureOptionsRow[1] = "";

            // Three spellings per edition number, from first to fifth, e.g. "1stEdition",
            // "FirstEdition" and "1ed" for a first edition.
            firstEdStrings = new string[] {"1stEdition","FirstEdition","1ed"};
            secondEdStrings = new string[] {"2ndEdition","SecondEdition","2ed"};
            thirdEdStrings = new string[] {"3rdEdition","ThirdEdition","3ed"};
            fourthEdStrings = new string[] {"4thEdition","FourthEdition","4ed"};
            fifthEdStrings = new string[] {"5thEdition","FifthEdition","5ed"};


			//Register the various Event handlers that handle the conversionengine
			//events

			_setup.recordsChecker.HBReadStatusChanged += new StatusHandler(UpdateHBReadProgressBar);
			// The HomeBase file read and the general read each report to their own handler, so
			// each one drives its own progress display.
			_setup.recordsChecker.ReadStatusChanged += new StatusHandler(UpdateReadProgressBar);
            // All five writers share one handler, so that progress display shows whichever writer
            // raised the event most recently.
            _setup.convertInit.DBWriter.ImportStatusChanged += new StatusHandler(UpdateImportProgressBar);
			_setup.convertInit.ClientsWriter.ImportStatusChanged += new StatusHandler(UpdateImportProgressBar);
			_setup.convertInit.WantsWriter.ImportStatusChanged += new StatusHandler(UpdateImportProgressBar);
			_setup.convertInit.InvoicesWriter.ImportStatusChanged += new StatusHandler(UpdateImportProgressBar);
			_setup.convertInit.BookInventoryFormatHelper.ImportStatusChanged += new StatusHandler(UpdateImportProgressBar);

            // Links the introduction page to the HomeBase file location page in both directions,
            // so Next and Back move between these two pages.
            introductionPage1.NextPage = this.HBFileLocationPage;
			HBFileLocationPage.PreviousPage = introductionPage1;
			// Index 0 is chosen here, after the page links are set, so any handler this selection
			// triggers finds them already in place.
			this.importFileTypeRadioGroup.SelectedIndex = 0;
            // The handler is registered last, after _setup exists, so the cleanup in it always has
            // an object to call.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnImportWizardFormClositng);
		}

        /// <summary>
        /// Runs on every close attempt, before the form is actually closed, and removes the
        /// temporary files the conversion setup made.
        /// </summary>
        private void OnImportWizardFormClositng(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Guards the call so closing cannot throw when no setup exists.
            if (_setup != null)
            {
                _setup.CleanupTemporaryFiles();
            }

        }
	}
}
