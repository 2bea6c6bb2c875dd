/*
 * A wizard form that exports listings, wants, clients, catalog names or invoices to a file chosen
 * by the user. The intro page's radio group sets _exportType and loads that type's last export
 * date from settings. The subset page writes the filter choice into the shared ExportSetup, and
 * the format page fills the list for the type, then asks for a path. The progress page sets the
 * record type and starts a BackgroundWorker that calls the matching ExportSetup export method. The
 * writer's status events come back through ReportProgress to the progress bar, and completion
 * either moves to the finish page or shows the error.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using log4net;

using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;

using HomeBase.ConversionEngine;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.ExportWizard
{
    /// <summary>
    /// _exportType drives every per-type switch in the class, and _setup gathers the filter,
    /// catalogs, date, record type and format file before the worker uses them.
    /// </summary>
    public class ExportWizardForm : DevExpress.XtraEditors.XtraForm
	{
		static readonly log4net.ILog log = log4net.LogManager.GetLogger( typeof( ExportWizardForm ) );

		private Divelements.WizardFramework.Wizard wizard1;
        private Divelements.WizardFramework.IntroductionPage introductionPage1;
        private Divelements.WizardFramework.FinishPage finishPage1;
        private DevExpress.XtraEditors.LabelControl label1;
		private SaveFileDialog saveExportFileDialog;
        private DevExpress.XtraEditors.LabelControl label3;
		private Divelements.WizardFramework.WizardPage progressPage;
        private DevExpress.XtraEditors.ProgressBarControl exportProgressBar;
		private Divelements.WizardFramework.WizardPage allOrSubsetPage;
		private DevExpress.XtraEditors.CheckEdit byCatalogButton;
		private DevExpress.XtraEditors.CheckEdit changesSinceButton;
		private DevExpress.XtraEditors.CheckEdit allButton;
		private DevExpress.XtraEditors.DateEdit dateEdit1;
		private DevExpress.XtraEditors.ListBoxControl catalogListBox;
		private DevExpress.XtraEditors.RadioGroup exportTypeRadioGroup;
		private Divelements.WizardFramework.WizardPage chooseFormatPage;
		private DevExpress.XtraEditors.ListBoxControl formatList;

        /// <summary>
        /// Set by both OnFormatListSelectedIndexChanged and chooseFormatPage_BeforeMoveNext; read
        /// by GetFileFormatFilter and by the worker for StartExportSession.
        /// </summary>
        private ExportFileFormat   _exportFileFormat;
        /// <summary>
        /// Rebuilt each time the format page is shown, so it only ever holds the formats for the
        /// current _exportType.
        /// </summary>
        private readonly List<ExportFormatItem> _supportedFormats = new List<ExportFormatItem>();
        private ExportType         _exportType;

        /// <summary>
        /// Copied from _fileName when the progress page shows; this is the path the ExportSetup
        /// export methods write to.
        /// </summary>
        private string             _exportFileLocation;
        private readonly ExportSetup _setup;

        /// <summary>
        /// Mirrors dateEdit1 and is pushed into _setup.ChangedSinceDate whenever it changes.
        /// </summary>
        private DateTime           _changedSinceDate;
        private readonly string          _defFilePath;
        /// <summary>
        /// Starts as a default path built in allOrSubsetPage_BeforeDisplay, then is replaced by
        /// whatever path the save dialog returns.
        /// </summary>
        private string  _fileName;
        private readonly BackgroundWorker _exportFileWorker;
        /// <summary>
        /// Seeds dateEdit1 when the subset page is shown; refreshed each time the export type
        /// changes.
        /// </summary>
        private DateTime                  _lastExportDate;
		
        // Required designer variable.
		private System.ComponentModel.Container components = null;
		
		public ExportWizardForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
	    	// Runs after InitializeComponent because it writes to the controls that method
	    	// creates.
	    	InitializeLocalizedText();
		
	        _exportFileWorker = new BackgroundWorker();
	        // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
	        // true, and UpdateExportProgressBar depends on it.
	        _exportFileWorker.WorkerReportsProgress = true;
	        _exportFileWorker.WorkerSupportsCancellation = true;
	        _exportFileWorker.DoWork              += OnExportFileWorkerDoWork;
	        _exportFileWorker.RunWorkerCompleted  += OnExportFileWorkerCompleted;
		    _exportFileWorker.ProgressChanged     += OnExportFileWorkerProgessChanged;

		    _exportType                           = ExportType.Listings;
            // Only reads settings, so it can run before _setup exists.
            SetLastExportDateBasedOnType();
            _setup                                = new ExportSetup();
            // The default DateTime, year 1; it stays so until a date is picked or the
            // changes-since option is checked.
            _changedSinceDate                     = new DateTime();

		    // Creating the folder up front means the save dialog's InitialDirectory and the
		    // default file path point at a folder that exists.
		    _defFilePath = ApplicationUtil.GetFilePath( "export" );
		    if (!System.IO.Directory.Exists( _defFilePath ))
		    {
		        System.IO.Directory.CreateDirectory( _defFilePath );
		    }

		    // Both the plain-text writer and the XML helper report status, so each format's
		    // progress reaches the same bar.
		    _setup.FileWriter.exportStatusChanged       += UpdateExportProgressBar;
            _setup.XmlFileHelper.ExportStatusChanged    += UpdateExportProgressBar;

		    // Keeps the radio group in step with the _exportType set above.
		    exportTypeRadioGroup.EditValue              = _exportType;
		}

        /// <summary>
        /// Replaces the designer's literal texts with localized resources.
        /// </summary>
        private void InitializeLocalizedText()
        {
            introductionPage1.Text = Localization.ExportWizard_title;
            label1.Text            = Localization.ExportWizard_label1;
            allOrSubsetPage.Text   = Localization.ExportWizard_allOrSubsetLabel;
            byCatalogButton.Properties.Caption = Localization.ExportWizard_byCatalogButton_Text;
            changesSinceButton.Properties.Caption = Localization.ExportWizard_changesSinceButton_Text;
            allButton.Properties.Caption          = Localization.ExportWizard_allLabel;
		
            chooseFormatPage.Description = Localization.ExportWizard_SelectExportFormat_Description;
            chooseFormatPage.Text = Localization.ExportWizard_SelectExportFormat_Title;
            progressPage.Text = Localization.ExportWizard_progressPage_Text;
            label3.Text       = Localization.ExportWizard_exportingLabel;
            finishPage1.FinishText = Localization.YourDataHasBeenExported;
            finishPage1.Text       = Localization.ExportWizard_successLabel;
            
            // Only the starting filter; chooseFormatPage_BeforeMoveNext swaps in one that matches
            // the chosen format.
            this.saveExportFileDialog.Filter = Localization.ExportWizard_FileFormatFilter_AllFiles;
            this.Text = Localization.ExportWizard_title;
        }

        /// <summary>
        /// Both lists are cleared first so going back, changing the type and returning does not
        /// duplicate entries; a type with no case leaves the list empty.
        /// </summary>
        private void LoadFormatList()
        {
            _supportedFormats.Clear();
            formatList.Items.Clear();
            switch ( _exportType )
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

            // Sorting uses ExportFormatItem's own comparison, so the displayed order differs from
            // the order of the AddFormat calls.
            _supportedFormats.Sort();
            formatList.Items.AddRange( _supportedFormats.ToArray() );
        }

        private void AddInvoicesExportFormats()
        {
            // Each entry pairs a localized label, a format-file name carried by ExportFormatItem
            // to setFormatFile, and the format enum.
            AddFormat( Localization.ExportWizard_Format_CommaDelimitedFile, "Comma_Delimited_Invoices", ExportFileFormat.CommaDelimited );
            AddFormat( Localization.ExportWizard_Format_TabDelimitedFile, "TAB_Delimited_Invoices", ExportFileFormat.TabDelimited );
            AddFormat( Localization.ExportWilzard_Format_TildeDelimitedFile, "Tilde_Delimited_Invoices", ExportFileFormat.TildeDelimited );
            AddFormat( Localization.ExportWilzard_Format_PipeDelimitedFile, "Pipe_Delimited_Invoices", ExportFileFormat.PipeDelimited );
        }

        private void AddCatalogExportFormats()
        {
            AddFormat( Localization.ExportWizard_Format_CommaDelimitedFile, "Comma_Delimited_Catalogs", ExportFileFormat.CommaDelimited );
            AddFormat( Localization.ExportWizard_Format_TabDelimitedFile, "TAB_Delimited_Catalogs", ExportFileFormat.TabDelimited );
            AddFormat( Localization.ExportWilzard_Format_TildeDelimitedFile, "Tilde_Delimited_Catalogs", ExportFileFormat.TildeDelimited );
            AddFormat( Localization.ExportWilzard_Format_PipeDelimitedFile, "Pipe_Delimited_Catalogs", ExportFileFormat.PipeDelimited );
        }

        private void AddClientsExportFormats()
        {
            AddFormat( Localization.ExportWizard_Format_CommaDelimitedFile, "Comma_Delimited_Clients", ExportFileFormat.CommaDelimited );
            AddFormat( Localization.ExportWizard_Format_TabDelimitedFile, "TAB_Delimited_Clients", ExportFileFormat.TabDelimited );
            AddFormat( Localization.ExportWilzard_Format_TildeDelimitedFile, "Tilde_Delimited_Clients", ExportFileFormat.TildeDelimited );
            AddFormat( Localization.ExportWilzard_Format_PipeDelimitedFile, "Pipe_Delimited_Clients", ExportFileFormat.PipeDelimited );
        }

        private void AddWantsExportFormats()
        {
            // Wants get the Homebase23 format in addition to the four delimited ones, five entries
            // in all.
            AddFormat(Localization.ImportWizard_Format_Homebase2, "Homebase_Wants", ExportFileFormat.Homebase23);
            AddFormat( Localization.ExportWizard_Format_CommaDelimitedFile, "Comma_Delimited_Wants", ExportFileFormat.CommaDelimited );
            AddFormat( Localization.ExportWizard_Format_TabDelimitedFile, "TAB_Delimited_Wants", ExportFileFormat.TabDelimited );
            AddFormat( Localization.ExportWilzard_Format_TildeDelimitedFile, "Tilde_Delimited_Wants", ExportFileFormat.TildeDelimited );
            AddFormat( Localization.ExportWilzard_Format_PipeDelimitedFile, "Pipe_Delimited_Wants", ExportFileFormat.PipeDelimited );
        }

        private void AddListingsExportFormats()
        {
            // Listings have the widest set: fifteen entries, eleven named formats plus the four
            // delimited ones.
            AddFormat(Localization.ImportWizard_Format_Homebase3Xml, "HB3DownloadReportFormat", ExportFileFormat.Homebase3);
            AddFormat(Localization.ImportWizard_Format_Homebase2, "Homebase_Listings", ExportFileFormat.Homebase23);
            AddFormat(Localization.ImportWizard_Format_Alibris, "Alibris", ExportFileFormat.Alibris);
            AddFormat(Localization.ImportWizard_Format_Amazon, "Amazon_StandardBookLoader", ExportFileFormat.AmazonStandard);
            AddFormat(Localization.ImportWizard_Format_AmazonBookLoader, "Amazon_BookLoader", ExportFileFormat.AmazonBookLoader);
            AddFormat(Localization.ImportWizard_Format_BookRouter, "BookRouter", ExportFileFormat.BookRouter);
            AddFormat(Localization.ImportWizard_Format_BookTrakker, "BookTrakker", ExportFileFormat.BookTrakker);
            AddFormat(Localization.ImportWizard_Format_RecordManager, "RecordManager", ExportFileFormat.RecordManager);
            AddFormat(Localization.ImportWizard_Format_SellerEngine, "SellerEngine", ExportFileFormat.SellerEngine);
            AddFormat(Localization.ImportWizard_Format_UIEE, "UIEE", ExportFileFormat.UIEE);
            AddFormat(Localization.ImportWizard_Format_ZVAB, "ZVAB", ExportFileFormat.ZVAB);
            AddFormat( Localization.ExportWizard_Format_CommaDelimitedFile, "Comma_Delimited_Listings", ExportFileFormat.CommaDelimited );
            AddFormat( Localization.ExportWizard_Format_TabDelimitedFile, "TAB_Delimited_Listings", ExportFileFormat.TabDelimited );
            AddFormat( Localization.ExportWilzard_Format_TildeDelimitedFile, "Tilde_Delimited_Listings", ExportFileFormat.TildeDelimited );
            AddFormat( Localization.ExportWilzard_Format_PipeDelimitedFile, "Pipe_Delimited_Listings", ExportFileFormat.PipeDelimited );
        }

        private void AddFormat( string displayName, string formatFile, ExportFileFormat exportFormat )
        {
            this._supportedFormats.Add(new ExportFormatItem(displayName, formatFile, exportFormat));
        }
		
		/// <summary>
		/// Builds the default file name as a two-letter type prefix plus a yyyyMMddHHmm stamp, for
		/// example LI followed by twelve digits of year, month, day, hour and minute, under the
		/// export folder.
		/// </summary>
		private void allOrSubsetPage_BeforeDisplay(object sender, System.EventArgs e)
		{
		    // With no matching case the name stays empty and Path.Combine returns just the export
		    // folder.
		    this._fileName = "";
		    switch (_exportType)
		    {
		        case ExportType.Listings:
		            this._fileName = string.Format("LI{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
		            break;

		        case ExportType.Wants:
		            this._fileName = string.Format("WA{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
		            break;

		        case ExportType.Clients:
		            this._fileName = string.Format("CL{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
		            break;

		        case ExportType.CatalogNames:
		            this._fileName = string.Format("CA{0}", DateTime.Now.ToString("yyyyMMddHHmm"));
		            break;

                case ExportType.Invoices:
                    this._fileName = string.Format( "IN{0}", DateTime.Now.ToString( "yyyyMMddHHmm" ) );
                    break;
		    }
		    this._fileName = Path.Combine(this._defFilePath, this._fileName);

			// The page resets to All on each display; the radio-style checks share RadioGroupIndex
			// 1, and a change to allButton runs allButton_CheckedChanged, which sets FilterType
			// back to All.
			allButton.Checked = true;
			changesSinceButton.Checked = false;
			byCatalogButton.Checked = false;
			// Year 1 means _lastExportDate still holds the default DateTime, so the current time
			// is shown instead.
			if (this._lastExportDate.Year > 1)
			{
				dateEdit1.DateTime = this._lastExportDate;
			}
			else
			{
				dateEdit1.DateTime = DateTime.Now;
			}

		    // Catalog filtering is offered only for listings, and other types hide it entirely.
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

		    // The list is bound to root-level catalog items shown by their Label, which is why the
		    // selection handlers cast items to LookupListItem.
		    LookupListType catalogList = HomeBaseApp.Model.Lists.CatalogList;
			ReadOnlyCollection<LookupListItem> rootLevelCatalogs = HomeBaseApp.Model.Lists.GetRootLevelItems(catalogList);
			catalogListBox.DataSource = rootLevelCatalogs;
			catalogListBox.DisplayMember = "Label";
		}
		
        /// <summary>
        /// The catalog list is enabled only for listings with by-catalog checked, and the date box
        /// only while changes-since is checked.
        /// </summary>
        private void SetButtonStates()
        {
            byCatalogButton.Enabled = IsExportingListings();
            byCatalogButton.Visible = IsExportingListings();

            catalogListBox.Enabled = IsExportingListings() && byCatalogButton.Checked;
            catalogListBox.Visible = IsExportingListings();
            
            dateEdit1.Enabled = changesSinceButton.Checked;
        }

		private void allButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the button becoming checked changes the filter; the event from the previous
			// radio being unchecked just refreshes control states.
			if (allButton.Checked)
			{
				_setup.FilterType = ExportFilterType.All;
			}
			
			SetButtonStates();
		}

		private void changesSinceButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (changesSinceButton.Checked)
			{
				// Captures the date shown at the moment the option is chosen; later edits reach
				// _setup through dateEdit1_EditValueChanged.
				_changedSinceDate = dateEdit1.DateTime;
				_setup.ChangedSinceDate = _changedSinceDate;
				_setup.FilterType = ExportFilterType.ByDate;
			}

			SetButtonStates();
		}

		/// <summary>
		/// Updates _setup even while another filter is active; the date only matters once
		/// FilterType is ByDate.
		/// </summary>
		private void dateEdit1_EditValueChanged(object sender, System.EventArgs e)
		{
			_changedSinceDate = dateEdit1.DateTime;
			_setup.ChangedSinceDate = _changedSinceDate;
		}

		private void byCatalogButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (byCatalogButton.Checked)
			{
				// Clearing first makes the catalog set match the current selection, so repeated
				// events cannot add the same Oid twice.
				_setup.ClearCatalogs();
				BaseListBoxControl.SelectedItemCollection col = this.catalogListBox.SelectedItems;
				foreach (LookupListItem s in col)
				{
					_setup.AddCatalog(s.Oid);
				}

				_setup.FilterType = ExportFilterType.ByCatalog;
			}
			
			SetButtonStates();
		}

		private void catalogListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes are ignored until by-catalog is checked;
			// byCatalogButton_CheckedChanged reads the selection made before that point.
			if (byCatalogButton.Checked)
			{
				_setup.ClearCatalogs();
				BaseListBoxControl.SelectedItemCollection col = this.catalogListBox.SelectedItems;
				foreach (LookupListItem s in col)
				{
					_setup.AddCatalog(s.Oid);
				}

				_setup.FilterType = ExportFilterType.ByCatalog;
			}
			
			SetButtonStates();
		}
		
		/// <summary>
		/// Maps the chosen format to a save dialog filter; both Amazon formats share a plain text
		/// filter, and formats with no case, such as Alibris or the tilde and pipe files, fall back
		/// to all files.
		/// </summary>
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
                case ExportFileFormat.AmazonStandard:
                case ExportFileFormat.AmazonBookLoader:
				    return "Text File|*.txt";
				default:
					return Localization.ExportWizard_FileFormatFilter_AllFiles;
			}
		}
		
		private void progressPage_BeforeDisplay(object sender, System.EventArgs e)
		{
			// By now _fileName holds the path returned by the save dialog.
			_exportFileLocation = _fileName;
			
			if (_setup != null)
			{
				// The record type string tells ExportSetup which kind of record is exported, one
				// per ExportType case.
				switch (_exportType)
				{
					case ExportType.Listings:
				        _setup.setRecordType("Listing");
						break;

					case ExportType.Wants:
						_setup.setRecordType("Want");
						break;

					case ExportType.Clients:
						_setup.setRecordType("Client");
						break;

					case ExportType.CatalogNames:
						_setup.setRecordType("Catalog");
						break;

                    case ExportType.Invoices:
                        _setup.setRecordType( "Invoice" );
                        break;
				}
			}

			log.Debug("Exporting Records");
			// Back and Next stay disabled while the worker runs. OnExportFileWorkerCompleted turns
			// them on again, or only Back when the export failed.
			progressPage.AllowMoveNext = false;
			// Keeping navigation off also stops the page from being re-entered while the worker is
			// busy, since RunWorkerAsync on a busy BackgroundWorker throws.
			progressPage.AllowMovePrevious = false;
			this._exportFileWorker.RunWorkerAsync();
		}

        private void OnExportFileWorkerProgessChanged( object sender, ProgressChangedEventArgs e )
        {
            // Runs on the UI thread; the status value from the writer or XML helper goes straight
            // to the bar's Position.
            exportProgressBar.Position = e.ProgressPercentage;
        }

		/// <summary>
		/// Runs on the UI thread once DoWork has finished, and moves on to the finish page by
		/// itself when the export succeeded.
		/// </summary>
		private void OnExportFileWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			// An exception thrown in DoWork arrives here as e.Error; only Back is re-enabled so
			// the user can choose another file or format.
			if (e.Error != null)
			{
				log.Error( "Export failed", e.Error );
				progressPage.AllowMovePrevious = true;
				XtraMessageBox.Show( this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			// NextPage is set to finishPage1 again before GoNext moves there.
			progressPage.NextPage = finishPage1;
			progressPage.AllowMoveNext = true;
			progressPage.AllowMovePrevious = true;
			wizard1.GoNext();
		}

        /// <summary>
        /// Runs on the worker thread and touches only _setup and settings, not controls. Each
        /// last-export-date setting is written only after its export method returns without
        /// throwing, so a failed export leaves the stored date as it was;
        /// SetLastExportDateBasedOnType reads the same keys back.
        /// </summary>
        private void OnExportFileWorkerDoWork( object sender, DoWorkEventArgs e )
        {
            // _fileName and _exportFileLocation hold the same path here, since the progress page
            // copies one into the other before starting the worker.
            HomeBaseApp.Model.ExportStatistics.StartExportSession( _exportFileFormat, _fileName );

            switch (_exportType)
            {
                case ExportType.Listings:
                    _setup.exportBooksToFile( _exportFileLocation );

                    HomeBaseApp.Model.Settings.SetDateSetting( "export.lastexportdate.listings", DateTime.Now );
                    break;

                case ExportType.Wants:
                    _setup.exportWantsToFile( _exportFileLocation );

                    HomeBaseApp.Model.Settings.SetDateSetting( "export.lastexportdate.wants", DateTime.Now );
                    break;

                case ExportType.Clients:
                    _setup.exportClientsToFile( _exportFileLocation );

                    HomeBaseApp.Model.Settings.SetDateSetting( "export.lastexportdate.clients", DateTime.Now );
                    break;

                case ExportType.CatalogNames:
                    _setup.exportCatalogsToFile( _exportFileLocation );

                    HomeBaseApp.Model.Settings.SetDateSetting( "export.lastexportdate.catalogs", DateTime.Now );
                    break;

                case ExportType.Invoices:
                    _setup.exportInvoicesToFile( _exportFileLocation );

                    HomeBaseApp.Model.Settings.SetDateSetting( "export.lastexportdate.invoices", DateTime.Now );
                    break;
            }
        }
		
		private void wizard1_Cancel(object sender, System.EventArgs e)
		{
			// Dispose runs before Close.
			Dispose();
			Close();
		}

        /// <summary>
        /// Called by the export code on the worker thread; ReportProgress hands the value to
        /// OnExportFileWorkerProgessChanged on the UI thread.
        /// </summary>
        private void UpdateExportProgressBar( object sender, int status )
        {
            if (_exportFileWorker != null)
            {
                _exportFileWorker.ReportProgress( status );
            }
        }
		#region Wizard Page logic (single wizard page)
		private bool IsExportingListings()
		{
			return _exportType == ExportType.Listings;
		}

		/// <summary>
		/// EditValue holds an ExportType because the designer builds each radio item from an
		/// ExportType value.
		/// </summary>
		private void OnSelectedExportTypeChanged(object sender, System.EventArgs e)
		{
			ExportType expType = (ExportType)this.exportTypeRadioGroup.EditValue;
			_exportType = expType;
			SetLastExportDateBasedOnType();
		}
		
		/// <summary>
		/// Each type has its own settings key; with no stored value the current time is used, so a
		/// first export seeds the date box with today.
		/// </summary>
		private void SetLastExportDateBasedOnType()
		{
			DateTime lastDate = DateTime.Now;
    		switch( _exportType )
			{
				case ExportType.Listings:
                    lastDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault( "export.lastexportdate.listings", DateTime.Now );
					break;
				
				case ExportType.Wants:
                    lastDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault( "export.lastexportdate.wants", DateTime.Now );
					break;
				
				case ExportType.Clients:
                    lastDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault( "export.lastexportdate.clients", DateTime.Now );
					break;
				
				case ExportType.CatalogNames:
                    lastDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault( "export.lastexportdate.catalogs", DateTime.Now );
					break;

                case ExportType.Invoices:
                    lastDate = HomeBaseApp.Model.Settings.GetDateValueOrDefault( "export.lastexportdate.invoices", DateTime.Now );
                    break;
            }
		    _lastExportDate = lastDate;
		}
		#endregion

		private void OnBeforeExportFormatDisplay(object sender, System.EventArgs e)
		{
			// Next stays disabled until a format is selected; OnFormatListSelectedIndexChanged
			// turns it back on.
			chooseFormatPage.AllowMoveNext = false;
			LoadFormatList();
			// After LoadFormatList clears the items nothing is selected, so the first entry is
			// picked, which raises SelectedIndexChanged and re-enables Next; with an empty list
			// Next stays disabled.
			if (formatList.SelectedItem == null && formatList.Items.Count > 0)
			{
				formatList.SelectedIndex = 0;
			}
		}

		private void chooseFormatPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
		    // The dialog opens in the export folder with the default name from the subset page.
		    this.saveExportFileDialog.InitialDirectory = this._defFilePath;
		    this.saveExportFileDialog.FileName = this._fileName;
			saveExportFileDialog.Filter = GetFileFormatFilter();
			DialogResult saveAsResult = saveExportFileDialog.ShowDialog();
			if( saveAsResult == DialogResult.OK )
				chooseFormatPage.NextPage = progressPage;
			else
			{
				// Cancelling the dialog keeps the wizard on the format page.
				e.Cancel = true;
				return;
			}
            // The path from the dialog replaces the default and is the one the export writes to.
            this._fileName = this.saveExportFileDialog.FileName;
		
			ExportFormatItem selectedFormat = formatList.SelectedItem as ExportFormatItem;
			if (selectedFormat == null)
			{
				// With no format selected the move is cancelled, though _fileName already holds
				// the new path.
				e.Cancel = true;
			}
			else
			{
				_exportFileFormat = selectedFormat.ExportFormat;
		        // Hands the whole item to ExportSetup, so its format-file name goes with the enum.
		        _setup.setFormatFile(selectedFormat);
			}
		}

		private void OnFormatListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			ExportFormatItem selectedFormat = formatList.SelectedItem as ExportFormatItem;
			// A null selection, as while the list is cleared, leaves Next as it was.
			if( selectedFormat != null )
			{
				_exportFileFormat = selectedFormat.ExportFormat;
				chooseFormatPage.AllowMoveNext = true;
			}

		}

		#region Dispose and form designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here before the base class
			// cleanup.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizardForm));
            this.wizard1 = new Divelements.WizardFramework.Wizard();
            this.introductionPage1 = new Divelements.WizardFramework.IntroductionPage();
            this.exportTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.allOrSubsetPage = new Divelements.WizardFramework.WizardPage();
            this.catalogListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.byCatalogButton = new DevExpress.XtraEditors.CheckEdit();
            this.changesSinceButton = new DevExpress.XtraEditors.CheckEdit();
            this.allButton = new DevExpress.XtraEditors.CheckEdit();
            this.chooseFormatPage = new Divelements.WizardFramework.WizardPage();
            this.formatList = new DevExpress.XtraEditors.ListBoxControl();
            this.progressPage = new Divelements.WizardFramework.WizardPage();
            this.exportProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.finishPage1 = new Divelements.WizardFramework.FinishPage();
            this.saveExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.wizard1.SuspendLayout();
            this.introductionPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportTypeRadioGroup.Properties)).BeginInit();
            this.allOrSubsetPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.catalogListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byCatalogButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.changesSinceButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allButton.Properties)).BeginInit();
            this.chooseFormatPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatList)).BeginInit();
            this.progressPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BannerImage = ((System.Drawing.Image)(resources.GetObject("wizard1.BannerImage")));
            this.wizard1.Controls.Add(this.introductionPage1);
            this.wizard1.Controls.Add(this.progressPage);
            this.wizard1.Controls.Add(this.allOrSubsetPage);
            this.wizard1.Controls.Add(this.finishPage1);
            this.wizard1.Controls.Add(this.chooseFormatPage);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.MarginImage = ((System.Drawing.Image)(resources.GetObject("wizard1.MarginImage")));
            this.wizard1.MarginImageAppearance = Divelements.WizardFramework.MarginImageAppearance.Stretch;
            this.wizard1.Name = "wizard1";
            this.wizard1.OwnerForm = this;
            this.wizard1.Size = new System.Drawing.Size(472, 361);
            this.wizard1.TabIndex = 0;
            this.wizard1.Cancel += new System.EventHandler(this.wizard1_Cancel);
            // 
            // introductionPage1
            // 
            this.introductionPage1.BackColor = System.Drawing.SystemColors.Window;
            this.introductionPage1.Controls.Add(this.exportTypeRadioGroup);
            this.introductionPage1.Controls.Add(this.label1);
            this.introductionPage1.IntroductionText = "";
            this.introductionPage1.Location = new System.Drawing.Point(175, 71);
            this.introductionPage1.Name = "introductionPage1";
            this.introductionPage1.NextPage = this.allOrSubsetPage;
            this.introductionPage1.Size = new System.Drawing.Size(275, 232);
            this.introductionPage1.TabIndex = 1004;
            this.introductionPage1.Text = "Export Wizard";
            // 
            // exportTypeRadioGroup
            // 
            this.exportTypeRadioGroup.Location = new System.Drawing.Point(23, 19);
            this.exportTypeRadioGroup.Name = "exportTypeRadioGroup";
            this.exportTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.ConversionEngine.ExportType.Listings, "Listings"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.ConversionEngine.ExportType.Wants, "Wants"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.ConversionEngine.ExportType.Clients, "Clients"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.ConversionEngine.ExportType.CatalogNames, "Catalog Names"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.ConversionEngine.ExportType.Invoices, "Invoices")});
            this.exportTypeRadioGroup.Size = new System.Drawing.Size(197, 118);
            this.exportTypeRadioGroup.TabIndex = 7;
            this.exportTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnSelectedExportTypeChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "I want to export my:";
            // 
            // allOrSubsetPage
            // 
            this.allOrSubsetPage.Controls.Add(this.catalogListBox);
            this.allOrSubsetPage.Controls.Add(this.dateEdit1);
            this.allOrSubsetPage.Controls.Add(this.byCatalogButton);
            this.allOrSubsetPage.Controls.Add(this.changesSinceButton);
            this.allOrSubsetPage.Controls.Add(this.allButton);
            this.allOrSubsetPage.Description = "";
            this.allOrSubsetPage.Location = new System.Drawing.Point(11, 71);
            this.allOrSubsetPage.Name = "allOrSubsetPage";
            this.allOrSubsetPage.NextPage = this.chooseFormatPage;
            this.allOrSubsetPage.PreviousPage = this.introductionPage1;
            this.allOrSubsetPage.Size = new System.Drawing.Size(450, 232);
            this.allOrSubsetPage.TabIndex = 1009;
            this.allOrSubsetPage.Text = "Choose whether to export all or a subset";
            this.allOrSubsetPage.BeforeDisplay += new System.EventHandler(this.allOrSubsetPage_BeforeDisplay);
            // 
            // catalogListBox
            // 
            this.catalogListBox.LeftCoord = 0;
            this.catalogListBox.Location = new System.Drawing.Point(136, 103);
            this.catalogListBox.Name = "catalogListBox";
            this.catalogListBox.Size = new System.Drawing.Size(168, 69);
            this.catalogListBox.TabIndex = 7;
            this.catalogListBox.SelectedIndexChanged += new System.EventHandler(this.catalogListBox_SelectedIndexChanged);
            // 
            // dateEdit1
            // 
            this.dateEdit1.EditValue = new System.DateTime(2006, 2, 2, 0, 0, 0, 0);
            this.dateEdit1.Location = new System.Drawing.Point(136, 60);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit1.Size = new System.Drawing.Size(168, 20);
            this.dateEdit1.TabIndex = 4;
            this.dateEdit1.EditValueChanged += new System.EventHandler(this.dateEdit1_EditValueChanged);
            // 
            // byCatalogButton
            // 
            this.byCatalogButton.Location = new System.Drawing.Point(32, 95);
            this.byCatalogButton.Name = "byCatalogButton";
            this.byCatalogButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ExportWizard_byCatalogButton_Text;
            this.byCatalogButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.byCatalogButton.Properties.RadioGroupIndex = 1;
            this.byCatalogButton.Size = new System.Drawing.Size(112, 19);
            this.byCatalogButton.TabIndex = 3;
            this.byCatalogButton.TabStop = false;
            this.byCatalogButton.CheckedChanged += new System.EventHandler(this.byCatalogButton_CheckedChanged);
            // 
            // changesSinceButton
            // 
            this.changesSinceButton.Location = new System.Drawing.Point(32, 60);
            this.changesSinceButton.Name = "changesSinceButton";
            this.changesSinceButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ExportWizard_changesSinceButton_Text;
            this.changesSinceButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.changesSinceButton.Properties.RadioGroupIndex = 1;
            this.changesSinceButton.Size = new System.Drawing.Size(104, 19);
            this.changesSinceButton.TabIndex = 1;
            this.changesSinceButton.TabStop = false;
            this.changesSinceButton.CheckedChanged += new System.EventHandler(this.changesSinceButton_CheckedChanged);
            // 
            // allButton
            // 
            this.allButton.EditValue = true;
            this.allButton.Location = new System.Drawing.Point(32, 26);
            this.allButton.Name = "allButton";
            this.allButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ExportWizard_allLabel;
            this.allButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.allButton.Properties.RadioGroupIndex = 1;
            this.allButton.Size = new System.Drawing.Size(104, 19);
            this.allButton.TabIndex = 0;
            this.allButton.CheckedChanged += new System.EventHandler(this.allButton_CheckedChanged);
            // 
            // chooseFormatPage
            // 
            this.chooseFormatPage.Controls.Add(this.formatList);
            this.chooseFormatPage.Description = HomeBase.ResourceFiles.Localization.ExportWizard_SelectExportFormat_Description;
            this.chooseFormatPage.Location = new System.Drawing.Point(11, 71);
            this.chooseFormatPage.Name = "chooseFormatPage";
            this.chooseFormatPage.NextPage = this.progressPage;
            this.chooseFormatPage.PreviousPage = this.allOrSubsetPage;
            this.chooseFormatPage.Size = new System.Drawing.Size(450, 232);
            this.chooseFormatPage.TabIndex = 1014;
            this.chooseFormatPage.Text = "Select Export Format";
            this.chooseFormatPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.chooseFormatPage_BeforeMoveNext);
            this.chooseFormatPage.BeforeDisplay += new System.EventHandler(this.OnBeforeExportFormatDisplay);
            // 
            // formatList
            // 
            this.formatList.LeftCoord = 0;
            this.formatList.Location = new System.Drawing.Point(34, 33);
            this.formatList.Name = "formatList";
            this.formatList.Size = new System.Drawing.Size(293, 122);
            this.formatList.TabIndex = 0;
            this.formatList.SelectedIndexChanged += new System.EventHandler(this.OnFormatListSelectedIndexChanged);
            // 
            // progressPage
            // 
            this.progressPage.Controls.Add(this.exportProgressBar);
            this.progressPage.Controls.Add(this.label3);
            this.progressPage.Description = "";
            this.progressPage.Location = new System.Drawing.Point(11, 71);
            this.progressPage.Name = "progressPage";
            this.progressPage.NextPage = this.finishPage1;
            this.progressPage.PreviousPage = this.chooseFormatPage;
            this.progressPage.Size = new System.Drawing.Size(450, 232);
            this.progressPage.TabIndex = 1007;
            this.progressPage.Text = "Progress of Export";
            this.progressPage.BeforeDisplay += new System.EventHandler(this.progressPage_BeforeDisplay);
            // 
            // exportProgressBar
            // 
            this.exportProgressBar.Location = new System.Drawing.Point(56, 60);
            this.exportProgressBar.Name = "exportProgressBar";
            this.exportProgressBar.Size = new System.Drawing.Size(320, 18);
            this.exportProgressBar.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Exporting...";
            // 
            // finishPage1
            // 
            this.finishPage1.AllowCancel = false;
            this.finishPage1.AllowMovePrevious = false;
            this.finishPage1.BackColor = System.Drawing.SystemColors.Window;
            this.finishPage1.FinishText = HomeBase.ResourceFiles.Localization.YourDataHasBeenExported;
            this.finishPage1.Location = new System.Drawing.Point(175, 71);
            this.finishPage1.Name = "finishPage1";
            this.finishPage1.PreviousPage = this.progressPage;
            this.finishPage1.Size = new System.Drawing.Size(275, 220);
            this.finishPage1.TabIndex = 1006;
            this.finishPage1.Text = "Success!";
            // 
            // saveExportFileDialog
            // 
            this.saveExportFileDialog.Filter = HomeBase.ResourceFiles.Localization.ExportWizard_FileFormatFilter_AllFiles;
            // 
            // ExportWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(472, 361);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(462, 377);
            this.Name = "ExportWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Wizard";
            this.wizard1.ResumeLayout(false);
            this.introductionPage1.ResumeLayout(false);
            this.introductionPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportTypeRadioGroup.Properties)).EndInit();
            this.allOrSubsetPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.catalogListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byCatalogButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.changesSinceButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allButton.Properties)).EndInit();
            this.chooseFormatPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatList)).EndInit();
            this.progressPage.ResumeLayout(false);
            this.progressPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
