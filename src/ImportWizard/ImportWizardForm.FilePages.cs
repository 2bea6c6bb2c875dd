/*
 * Drives the file-selection pages of the import wizard and sets up their captions and background
 * workers. InitializeLocalizedText fills captions from resource strings, and InitializeWorkers
 * creates the three BackgroundWorkers whose handlers are defined here. On the migration path,
 * HBFileLocationPage picks the old data file, and HBFileLocationPage2 reads it on a worker with
 * navigation locked until the read completes; the result decides the next page. On the file path,
 * browsing sets _setup.SourceFile, filetoImportPage checks it, formattoImportPage picks a known or
 * custom format and test-opens the file, and formatPage2 starts the read worker. The pages share
 * state through _setup, _format, _importFileType, _selectedHB2DataFile, _delimiter, _numFields and
 * _useFieldHeaders.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

using HomeBase.BusinessObjects;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.Reports;

namespace HomeBase.ImportWizard
{
	#region ImportWizardForm

	/// Class ImportWizardForm
	public partial class ImportWizardForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Assigns resource strings to the form, page and control captions. It only sets text and
		/// has no effect on navigation or state, so it can run again to refresh captions.
		/// </summary>
		private void InitializeLocalizedText()
		{
			Text = Localization.ImportWizard_title;

			introductionPage1.Text = Localization.ImportWizard_title;

			// The radio items are found by their enum value, not by position, so every one of the
			// three ImportType values must be present among the group's items, or the Description
			// assignment that follows has no item to set.
			DevExpress.XtraEditors.Controls.RadioGroupItem item = importFileTypeRadioGroup.Properties.Items.GetItemByValue(ConversionEngine.ImportType.Listings);
			item.Description = Localization.ImportWizard_ImportListings;
			item = importFileTypeRadioGroup.Properties.Items.GetItemByValue(ConversionEngine.ImportType.Wants);
			item.Description = Localization.ImportWizard_ImportWants;
			item = importFileTypeRadioGroup.Properties.Items.GetItemByValue(ConversionEngine.ImportType.HomeBase23);
			item.Description = Localization.ImportWizard_MigrateFromHomebase2;
			
			// initialize custom pages
            CustomFormatPage4.Text = Localization.ImportWizard_CustomFormatPage_Text;
			label44.Text = Localization.ImportWizard_validationLabel;

			customFileOrientationPage.Description = Localization.ImportWizard_RecordOrientation_Description;
			customFileOrientationPage.Text = Localization.ImportWizard_RecordOrientation_Title;

			endOtherCheckEdit.Properties.Caption = Localization.ImportWizard_Other;
			endBlankLineCheckEdit.Properties.Caption = Localization.ImportWizard_BlankLine;
			verticalFileCheckEdit.Properties.Caption = Localization.ImportWizard_Vertical;
			horizontalFileCheckEdit.Properties.Caption = Localization.ImportWizard_Horiontal;
			startOtherCheckEdit.Properties.Caption = Localization.ImportWizard_Other;
			startBlankLineCheckEdit.Properties.Caption = Localization.ImportWizard_BlankLine;
			labelControl3.Text = Localization.ImportWizard_RecordEndDelimiter;
			labelControl2.Text = Localization.ImportWizard_RecordStartDelimiter;
			labelControl1.Text = Localization.ImportWizard_OrientationOfFile;

			CustomFormatPage3.Description = Localization.ImportWizard_FieldOrderPage_Description;
			CustomFormatPage3.Text = Localization.ImportWizard_CustomFormatPage_Text;
			numFieldsLabel.Text = Localization.ImportWizard_numFieldsLabel;
			fieldOrderLabel.Text = Localization.ImportWizard_fieldOrderLabel;

			CustomFormatPage2.Description = Localization.ImportWizard_CustomFormat_Delimiter;
			CustomFormatPage2.Text = Localization.ImportWizard_CustomFormatPage_Text;
			tabDelimButton.Properties.Caption = Localization.ImportWizard_tabDelimButton;
			pipeDelimButton.Properties.Caption = Localization.ImportWizard_pipDelimButton;
			tildeDelimButton.Properties.Caption = Localization.ImportWizard_tildeDelimButton;
			label42.Text = Localization.ImportWizard_label42;
			label41.Text = Localization.ImportWizard_label41;

			CustomFormatPage1.Text = Localization.ImportWizard_CustomFormatPage_Text;
			fieldHeadersYes.Properties.Caption = Localization.ImportWizard_yesLabel;
			fieldHeadersNo.Properties.Caption = Localization.ImportWizard_noLabel;
			mapSignaturePage.Description = Localization.ImportWizard_MappingTheSignatureField;
			mapSignaturePage.Text = Localization.ImportWizard_DataOptionsLabel;
			label37.Text = Localization.ImportWizard_mappingInfoLabel;
			label39.Text = Localization.ImportWizard_signatureLabel;

			mapPrintingPage.Description = Localization.ImportWizard_MappingThePrintingField;
			mapPrintingPage.Text = Localization.ImportWizard_DataOptionsLabel;
			label19.Text = Localization.ImportWizard_mappingInfoLabel;
			label36.Text = Localization.ImportWizard_printingLabel;

			mapEditionPage.Description = Localization.ImportWizard_MappingTheEditionField;
			mapEditionPage.Description = Localization.ImportWizard_MappingTheEditionField;
			label33.Text = Localization.ImportWizard_mappingInfoLabel;
			label35.Text = Localization.ImportWizard_editionLabel;

			mapJacketConditionPage.Description = Localization.ImportWizard_MappingTheJacketConditionField;
			mapJacketConditionPage.Text = Localization.ImportWizard_DataOptionsLabel;
			label30.Text = Localization.ImportWizard_mappingInfoLabel;
			label32.Text = Localization.ImportWizard_jacketConditionLabel;

			mapBookConditionPage.Description = Localization.ImportWizard_MappingTheBookConditionField;
			mapBookConditionPage.Text = Localization.ImportWizard_DataOptionsLabel;
			label27.Text = Localization.ImportWizard_mappingInfoLabel;
			label29.Text = Localization.ImportWizard_bookConditionLabel;

			MapBindingPage.Description = Localization.ImportWizard_MappingTheBindingField;
			MapBindingPage.Text = Localization.ImportWizard_DataOptionsLabel;
			label26.Text = Localization.ImportWizard_mappingInfoLabel;
			label24.Text = Localization.ImportWizard_bindingLabel;

			dataOptionsPage.Text = Localization.ImportWizard_dataOptionsPage_Text;
			label12.Text = Localization.ImportWizard_customizeDataChoiceLabel;
			label11.Text = Localization.ImportWizard_typicalDataChoiceLabel;
			label10.Text = Localization.ImportWizard_label10;
			customButton.Properties.Caption = Localization.ImportWizard_customLabel;
			typicalButton.Properties.Caption = Localization.ImportWizard_typicalButton_Text;

			IDsChoicePage.Text = Localization.ImportWizard_DataOptionsLabel;
			newIDsButton.Properties.Caption = Localization.ImportWizard_newIDsButton_Text;
			fileIDsButton.Properties.Caption = Localization.ImportWizard_fileIDsButton_Text;
			label14.Text = Localization.ImportWizard_label14;


			mergeorzapPage.Text = Localization.ImportWizard_DataOptionsLabel;
			purgeNoButton.Properties.Caption = Localization.ImportWizard_purgeNoButton_Text;
			purgeYesButton.Properties.Caption = Localization.ImportWizard_purgeYesButton_Text;
			label16.Text = Localization.ImportWizard_label16;
			label15.Text = Localization.ImportWizard_label15;

			optionConfirmationPage.Text = Localization.ImportWizard_ActionconfirmationText;
			label45.Text = Localization.ImportWizard_label45;
			label21.Text = Localization.ImportWizard_ActionconfirmationText;

			optionConfImportPage.Text = Localization.ImportWizard_ImportConfirmationText;
			importingLabel.Text = Localization.ImportWizard_importingLabel;


			HBFileLocationPage.Text = Localization.ImportWizard_HBFileLocationPage_Text;
			label8.Text = Localization.ImportWizard_HBFileSelectLabel;
			HBDFileBrowseButton.Text = Localization.ImportWizard_browseButtonText;

			HBFileLocationPage2.Text = Localization.ImportWizard_HBFileLocationPage_Text;
			label1.Text = Localization.ImportWizard_readingLabel;
			HBDFileBrowseButton2.Text = Localization.ImportWizard_browseButtonText;
			label18.Text = Localization.ImportWizard_HBFileSelectLabel;

			formatPage2.Text = Localization.ImportWizard_formatPage_Text;
			label3.Text = Localization.ImportWizard_readingLabel;
			label13.Text = Localization.ImportWizard_label13;

			filetoImportPage.Text = Localization.ImportWizard_filetoImportPage_Text;
			browseButton.Text = Localization.ImportWizard_browseButtonText;
			label6.Text = Localization.ImportWizard_selectLabel;

			formattoImportPage.Text = Localization.ImportWizard_formatPage_Text;
			customFormatButton.Properties.Caption = Localization.ImportWizard_customFormatButton_Text;
			knownFormatButton.Properties.Caption = Localization.ImportWizard_knownFormatButton_Text;
			label4.Text = Localization.ImportWizard_fileFormatLabel;

			finishPage1.FinishText = Localization.ImportWizard_finishPage1_FinishText;
			finishPage1.ProceedText = Localization.ImportWizard_finishPage1_ProceedText;
			finishPage1.Text = Localization.ImportWizard_finishPage1_Text;

			importHBDataPage.Text = Localization.ImportWizard_HBFileLocationPage_Text;
			cancelHBImportButton.Text = Localization.ImportWizard_CancelImport;
		}

		/// <summary>
		/// Wires each worker to its DoWork, RunWorkerCompleted and ProgressChanged handlers. This
		/// must run before any page calls RunWorkerAsync, because the worker fields are created
		/// only here.
		/// </summary>
		private void InitializeWorkers()
		{
			//Create ImportFile Background Worker
			_importFileWorker = new BackgroundWorker();
			_importFileWorker.WorkerReportsProgress = true;
			// Only the import worker supports cancellation, so cancelHBImportButton_Click can stop
			// that worker and no other; the two read workers always run to completion or to an
			// error.
			_importFileWorker.WorkerSupportsCancellation = true;
			_importFileWorker.DoWork += new DoWorkEventHandler(OnImportFileWorkerDoWork);
			_importFileWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnImportFileWorkerCompleted);
			_importFileWorker.ProgressChanged  += new ProgressChangedEventHandler(OnImportFileWorkerProgessChanged);

			_readHB2FileWorker = new BackgroundWorker();
			_readHB2FileWorker.WorkerReportsProgress = true;
			_readHB2FileWorker.DoWork += new DoWorkEventHandler(OnReadHB2FileWorkerDoWork);
			_readHB2FileWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnReadHB2FileWorkerCompleted);
			_readHB2FileWorker.ProgressChanged  += new ProgressChangedEventHandler(OnReadHB2FileWorkerProgressChanged);

			_readFileWorker = new BackgroundWorker();
			_readFileWorker.WorkerReportsProgress = true;
			_readFileWorker.DoWork += new DoWorkEventHandler(OnReadFileWorkerDoWork);
			_readFileWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnReadFileWorkerCompleted);
			_readFileWorker.ProgressChanged  += new ProgressChangedEventHandler(OnReadFileWorkerProgressChanged);
		}



        /// <summary>
        /// Marks the import as a Homebase 2/3 data file before any file is chosen, so later pages
        /// see that type.
        /// </summary>
        private void HBFileLocationPage_BeforeDisplay(object sender, System.EventArgs e)
        {
			_importFileType = HomeBase.ConversionEngine.ImportFileType.Homebase23DataFile;

			//Find HB2 data file automatically.
			if (StringEval.IsEmpty(_selectedHB2DataFile)) 
			{
				_selectedHB2DataFile = _setup.findOldHBDataFile();
			}

			HBFileLocationText.Text = _selectedHB2DataFile;
			// The links are set again on each display because OnReadHB2FileWorkerCompleted changes
			// HBFileLocationPage2.NextPage depending on how the read went.
			HBFileLocationPage.NextPage = HBFileLocationPage2;
			HBFileLocationPage2.PreviousPage = HBFileLocationPage;
        }

        /// <summary>
        /// The dialog result is not checked, so the text box and the field take whatever FileName
        /// holds once the dialog closes.
        /// </summary>
        private void HBDFileBrowseButton_Click(object sender, System.EventArgs e)
        {
			hbdataLocationChooser.ShowDialog();
			HBFileLocationText.Text = hbdataLocationChooser.FileName;
			_selectedHB2DataFile = hbdataLocationChooser.FileName;
        }

        /// <summary>
        /// Takes the text box value when leaving the page, so a path typed by hand replaces the one
        /// chosen by browsing.
        /// </summary>
        private void HBFileLocationPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
			_selectedHB2DataFile = HBFileLocationText.Text;
        }

        /// <summary>
        /// Hands the chosen path to _setup before the read starts, because the worker's ReadHBFile
        /// call works on _setup and receives no argument.
        /// </summary>
        private void HBFileLocationPage2_BeforeDisplay(object sender, System.EventArgs e)
        {
			HBFileLocationText2.Text = _selectedHB2DataFile;
			_setup.SourceFile = _selectedHB2DataFile;
			_readHB2FileWorker.RunWorkerAsync();
			// Next, Back and Cancel stay disabled while the background read runs.
			// OnReadHB2FileWorkerCompleted turns them back on, so the user cannot leave the page
			// mid-read.
			HBFileLocationPage2.AllowMoveNext = false;
			HBFileLocationPage2.AllowMovePrevious = false;
			HBFileLocationPage2.AllowCancel = false;
        }

        /// <summary>
        /// Runs on the UI thread because the worker was started from the UI, so the progress bar
        /// can be set directly.
        /// </summary>
        private void OnReadHB2FileWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
			fileReadHBProgressBar.Position = e.ProgressPercentage;
        }

        /// <summary>
        /// Navigation is enabled again before GoNext, because the wizard would not move while
        /// AllowMoveNext is still false.
        /// </summary>
        private void OnReadHB2FileWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			HBFileLocationPage2.AllowMoveNext = true;
			HBFileLocationPage2.AllowMovePrevious = true;
			HBFileLocationPage2.AllowCancel = true;
			// An exception thrown by ReadHBFile on the worker thread arrives here as e.Error, not
			// as a crash, and it sends the user back to pick another file.
			if (e.Error != null) 
			{
				if (MessageBox.Show(HomeBase.ResourceFiles.Localization.ImportWizard_MessageBox_NoHBFileSelected,"",MessageBoxButtons.OK,MessageBoxIcon.Error) == DialogResult.OK) 
				{
					// GoNext follows the NextPage just assigned, so on error "next" returns to the
					// earlier location page. On success the next branch skips straight to
					// dataOptionsPage.
					HBFileLocationPage2.NextPage = HBFileLocationPage;
					wizard.GoNext();
				}
		
			} else {	
				HBFileLocationPage2.NextPage = dataOptionsPage;
				wizard.GoNext();
			}
        }

        /// <summary>
        /// Runs on a worker thread and does nothing to the controls; anything it throws becomes
        /// e.Error in OnReadHB2FileWorkerCompleted.
        /// </summary>
        private void OnReadHB2FileWorkerDoWork(object sender, DoWorkEventArgs e)
        {
			_setup.ReadHBFile();
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending on the worker; the import stops only when its
        /// work checks that flag. The IsBusy check limits the request to a running import.
        /// </summary>
        private void cancelHBImportButton_Click(object sender, System.EventArgs e)
        {
			if (_setup != null && _importFileWorker != null && _importFileWorker.IsBusy)
			{
				_importFileWorker.CancelAsync();
			}
        }

        /// <summary>
        /// Stores the path in _setup.SourceFile right away, because filetoImportPage_BeforeMoveNext
        /// checks that property and not the text box.
        /// </summary>
        private void browseButton_Click(object sender, System.EventArgs e)
        {
			importFileChooser.ShowDialog();
			_importFileName = importFileChooser.FileName;
			importFileTextBox.Text = _importFileName;

			_setup.SourceFile = _importFileName;
        }

        /// <summary>
        /// Blocks leaving the page while no source file is set. Setting e.Cancel keeps the wizard
        /// on this page after the message.
        /// </summary>
        private void filetoImportPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
			if (StringEval.IsEmpty(_setup.SourceFile)) 
			{
				MessageBox.Show(HomeBase.ResourceFiles.Localization.ImportWizard_MessageBox_NoFileSelected_Message,HomeBase.ResourceFiles.Localization.ImportWizard_MessageBox_NoFileSelected,MessageBoxButtons.OK,MessageBoxIcon.Error);
				e.Cancel = true;
			} else {
				filetoImportPage.NextPage = formattoImportPage;

			}
        }

        /// <summary>
        /// A list pick counts only while the known-format option is checked. It also enables Next,
        /// so choosing a format is what unlocks the page.
        /// </summary>
        private void formatList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			if (knownFormatButton.Checked)
			{
				setFormatString(formatList.SelectedItem as ImportFormatItem);
				formattoImportPage.AllowMoveNext = true;
			}
        }

		/// <summary>
		/// Keeps _format, _setup.FormatString and _importFileType in step. A null item or one with
		/// an empty FormatName leaves all three unchanged.
		/// </summary>
		private void setFormatString(ImportFormatItem importFormat)
		{
			if (importFormat != null && StringEval.HasValue(importFormat.FormatName))
			{
				_format = importFormat.FormatName;
				_setup.FormatString = importFormat.FormatName;
				_importFileType = importFormat.FileType;
			}
		}

        /// <summary>
        /// Reloads the format list on each display, then checks the radio button that matches the
        /// current file type. Custom checks the custom option, each listed known type checks the
        /// known option, and any other value leaves both buttons as they were.
        /// </summary>
        private void formattoImportPage_BeforeDisplay(object sender, System.EventArgs e)
        {
			LoadFormatList();
			switch (_importFileType) 
			{
				case ConversionEngine.ImportFileType.Homebase3DownloadReport:
				case ConversionEngine.ImportFileType.Homebase23DataFile:
				case ConversionEngine.ImportFileType.Homebase2:
				case ConversionEngine.ImportFileType.Alibris:
				case ConversionEngine.ImportFileType.AmazonStandard:
				case ConversionEngine.ImportFileType.AmazonBookLoader:
				case ConversionEngine.ImportFileType.BookTrakker:
				case ConversionEngine.ImportFileType.BookRouter:
				case ConversionEngine.ImportFileType.UIEE:
				case ConversionEngine.ImportFileType.RecordManager:
				case ConversionEngine.ImportFileType.SellerEngine:
				case ConversionEngine.ImportFileType.ZVAB:
					knownFormatButton.Checked = true;
					break;
				case ConversionEngine.ImportFileType.Custom:
					customFormatButton.Checked = true;
					break;
			}
        }

        /// <summary>
        /// Copies the path from the text box into _importFile, because this is the path that
        /// testFile opens below.
        /// </summary>
        private void formattoImportPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
			_importFile = importFileTextBox.Text;
	
			// The custom route is chosen from the _format string, compared without regard to case,
			// not from which radio button is checked. For example, "custom" goes to
			// CustomFormatPage1 without testing the file.
			if (StringEval.IsEqualNoCase(_format,"Custom")) 
			{
				formattoImportPage.NextPage = CustomFormatPage1;
				CustomFormatPage1.PreviousPage = formattoImportPage;
			} else {
				if (knownFormatButton.Checked) 
				{
					// With the known option checked but nothing picked in the list, the move is
					// cancelled before the file is touched.
					if (formatList.SelectedIndex == -1) 
					{
						MessageBox.Show(Localization.ImportWizard_MessageBox_NoFileSelected_Message,Localization.ImportWizard_MessageBox_NoFileSelected,MessageBoxButtons.OK,MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
				}
				// Only an IOException, such as a file held open elsewhere, is turned into a
				// message and a cancelled move; any other exception from testFile is not caught
				// here.
				try 
				{
					_setup.testFile(_importFile);
				} catch (System.IO.IOException) {
					MessageBox.Show(HomeBase.ResourceFiles.Localization.ImportWizard_MessageBox_FileInUse,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
        }

        /// <summary>
        /// Hands the chosen format to _setup before reading. For any format other than Custom, the
        /// read worker gets _importFileType as its argument, which its DoWork handler receives as
        /// e.Argument.
        /// </summary>
        private void formatPage2_BeforeDisplay(object sender, System.EventArgs e)
        {
			_setup.FormatString = _format;
			if (!StringEval.IsEqualNoCase(_format,"Custom")) 
			{
				_readFileWorker.RunWorkerAsync(_importFileType);
			}
        }

        /// <summary>
        /// Each of the two header handlers acts only when its own button becomes checked, so the
        /// event raised for the button being unchecked leaves _useFieldHeaders alone.
        /// </summary>
        private void fieldHeadersYes_CheckedChanged(object sender, System.EventArgs e)
        {
			if (fieldHeadersYes.Checked) 
			{
				_useFieldHeaders = true;
			}
        }

        private void fieldHeadersNo_CheckedChanged(object sender, System.EventArgs e)
        {
			if (fieldHeadersNo.Checked) 
			{
				_useFieldHeaders = false;
			}
        }

        /// <summary>
        /// One handler serves all four delimiter buttons. Tab is stored as the text token "[TAB]",
        /// not as a tab character; for example, checking the pipe button gives "|". If none is
        /// checked, _delimiter keeps its last value.
        /// </summary>
        private void OnSelectedDelimiterChanged(object sender, System.EventArgs e)
        {
			if (tabDelimButton.Checked) 
			{
				_delimiter = "[TAB]";
			} else if (commaDelimButton.Checked) 
			{
				_delimiter = ",";
			} else if (tildeDelimButton.Checked) 
			{
				_delimiter = "~";
			} else if (pipeDelimButton.Checked) 
			{
				_delimiter = "|";
			}
        }

        private void numFieldsUpDown_ValueChanged(object sender, System.EventArgs e)
        {
			// The spin value is a decimal and the cast drops any fraction, so 3.0 gives 3. It is
			// stored before updateGrid is called, so that call already sees the new count.
			_numFields = (int)numFieldsUpDown.Value;
			updateGrid();
        }
	}
	#endregion
}
