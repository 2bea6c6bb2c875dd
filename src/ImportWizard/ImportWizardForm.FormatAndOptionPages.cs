/*
 * Drives the custom-format and data-option pages of the import wizard through handlers that share
 * the form's fields. Before the mapping page shows, a target-field list (_bookFields) is built for
 * wants or listings, then updateGrid fills a two-column grid pairing each source field with a
 * chosen target, naming source fields from the file's first line or with numbered placeholders.
 * Leaving that page turns every mapped row into a direct-copy rule and writes a format file. The
 * next page reads the import file on _readFileWorker, and its completion handler routes the wizard
 * back to format selection or on to data options. The option handlers pass ID and purge choices to
 * _setup and, on the typical path, seed empty value-mapping tables from the file.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Divelements.WizardFramework;

using HomeBase.Utilities;
using HomeBase.UI;
using HomeBase.ConversionEngine;
using HomeBase.ResourceFiles;

namespace HomeBase.ImportWizard
{
	/// <summary>
	/// MAIN form for import wizard.
	/// </summary>
	public partial class ImportWizardForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Fill customFormat grid with headers or generic field names:
		/// </summary>
		private void CustomFormatPage3_BeforeDisplay(object sender, System.EventArgs e)
		{
            // The wants and listings paths offer different target sets, so the list is rebuilt
            // from scratch on every display rather than appended to.
            if (_importType == ImportType.Wants)
            {
                _bookFields.Clear();
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.WantID, WantFields.WantID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ListingType, WantFields.ProductType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ClientID, WantFields.ClientID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ClientName, WantFields.ClientName.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Title, WantFields.Title.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Author, WantFields.Author.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ISBN, WantFields.ISBN.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Keywords, WantFields.Keywords.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.PriceMin, WantFields.MinPrice.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.PriceMax, WantFields.MaxPrice.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.YearMin, WantFields.YearMin.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.YearMax, WantFields.YearMax.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Found, WantFields.Status.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Binding, WantFields.Binding.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.DustJacket, WantFields.DustJacket.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.FirstEdition, WantFields.FirstEdition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Signed, WantFields.Signed.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Publisher, WantFields.Publisher.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Country, WantFields.PublisherCountry.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.PrivateNotes, WantFields.Comment.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Language, WantFields.Language.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Added, WantFields.DateAdded.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Updated, WantFields.DateUpdated.ToString()));
                // Sorting uses DisplayableFieldMapping's own ordering; the "not mapped" entry is
                // inserted only after this so it is not sorted in with the rest.
                _bookFields.Sort();
            }
            else
            {
                _bookFields.Clear();
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ItemID, BookFields.BookID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ListingType, BookFields.ProductType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Title, BookFields.Title.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Author, BookFields.Author.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ISBN, BookFields.ISBN.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Editor, BookFields.Editor.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Illustrator, BookFields.Illustrator.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Keywords, BookFields.Keywords.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Price, BookFields.Price.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Cost, BookFields.PrivatePrice.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.QuantityAvailable, BookFields.Quantity.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.QuantitySold, BookFields.QuantitySold.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.QuantityHeld, BookFields.QuantityHeld.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.QuantityStatus, BookFields.Status.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Location, BookFields.PhysicalLocation.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Condition, BookFields.BookCondition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.JacketCondition, BookFields.JacketCondition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Binding, BookFields.Binding.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Signature, BookFields.SignatureType.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Language, BookFields.Language.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Edition, BookFields.Edition.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Printing, BookFields.Printing.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Pages, BookFields.Pages.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Size, BookFields.Size.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Weight, BookFields.Weight.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Publisher, BookFields.PublisherName.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.City, BookFields.City.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.ProvinceState, BookFields.ProvinceState.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Country, BookFields.Country.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.PublisherYear, BookFields.Year.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.PublisherYearText, BookFields.YearText.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Description, BookFields.Description.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Catalogs, BookFields.Catalog.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Volume, BookFields.Volume.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.PrivateNotes, BookFields.PrivateNote.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.InvoiceID, BookFields.InvoiceID.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.WeightUnits, BookFields.WeightUnits.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Synopsis, BookFields.Synopsis.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Added, BookFields.DateAdded.ToString()));
                _bookFields.Add(new DisplayableFieldMapping(FieldNames.Updated, BookFields.DateUpdated.ToString()));
                _bookFields.Sort();
            }
            // The placeholder has an empty mapped field and stays at index 0, so it heads the
            // combo box and marks a row as unmapped; updateGrid needs the list complete before it
            // runs, because it loads these items into the editor.
            _bookFields.Insert(0, new DisplayableFieldMapping(Localization.ImportWizard_formatList_Text, string.Empty));
            updateGrid();
            // With headers the field count comes from the file's first line, so the manual count
            // spinner and its label would have no effect and are hidden.
            if (_useFieldHeaders)
            {
                numFieldsUpDown.Visible = false;
                numFieldsLabel.Visible = false;
            }

		}

        #region grid stuff
        private void updateGrid()
        {
            // In header mode the header count overrides any count typed earlier and is written
            // back to the spinner, so _numFields and the grid agree.
            if (_useFieldHeaders)
            {
                getFieldHeaders(_setup.SourceFile);
                _numFields = _fieldHeaders.Count;
                numFieldsUpDown.Value = _numFields;
            }

            DataTable selectedTable = new DataTable();
            DataColumn tableColumn = null;

            // These two localized strings are both the grid's column captions and the keys used
            // below to look the columns up in gridView11, so they must match exactly.
            _arrstr = new List<string>();
            _arrstr.Add(Localization.ImportWizard_CurrentFieldLabel);
			_arrstr.Add(Localization.ImportWizard_HBFieldLabel);
            selectedTable = new DataTable("Controls");
            for (int i = 0; (i < _arrstr.Count); i++)
            {
                string colheading = _arrstr[i];
                tableColumn = new DataColumn(colheading);
                selectedTable.Columns.Add(tableColumn);
            }

            int j = 0;
            // Copies up to _numFields rows of the previous grid, so mappings the user already
            // picked survive a redisplay; with 5 old rows and _numFields at 3 only the first 3 are
            // kept.
            foreach (DataRow tableRow in _dataTable.Rows)
            {
                j++;
                if (j <= _numFields)                                    
                {
                    selectedTable.ImportRow(tableRow);
                }
            }

            string[] row;

            //if the user indicated that the source file has no field headers, fill in the grid with placeholder headers
            if (!_useFieldHeaders)                  
            {
                // Pads the table from the next unused number up to _numFields; with 2 kept rows
                // and _numFields at 4 it adds rows for fields 3 and 4, each set to the "not
                // mapped" text. If fewer fields are wanted than rows kept, nothing is added.
                for (int i = selectedTable.Rows.Count + 1; i <= _numFields; i++) 
                {
                    row = new string [] {String.Format(Localization.ImportWizard_Field, i), Localization.ImportWizard_formatList_Text};
                    selectedTable.Rows.Add(row);
                }
            }
            //using the field headers that have been build in GetFieldHeaders
            else
            {
                // Header mode discards the rows imported above and builds a fresh table with one
                // row per header, in header order, so row i always lines up with _fieldHeaders[i]
                // when the page's BeforeMoveNext builds rules.
                selectedTable = new DataTable();
                for (int i = 0; (i < _arrstr.Count); i++)
                {
                    string colheading = _arrstr[i];
                    tableColumn = new DataColumn(colheading);
                    selectedTable.Columns.Add(tableColumn);
                }

                foreach (string header in _fieldHeaders)
                {
                    // The target column is prefilled by matching the header against the known
                    // fields, so a file whose headers already use those names needs little manual
                    // mapping.
                    row = new string[] { header, GetExistingFieldName(header) };
                    selectedTable.Rows.Add(row);
                }
            }

            // The new table replaces _dataTable, which is both the grid's data source and the
            // input read back by the next updateGrid and by BeforeMoveNext.
            _dataTable = selectedTable;
            customFormatGrid.DataSource = _dataTable;
			DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox;
			comboBox = customFormatGrid.RepositoryItems.Add("ComboBoxEdit") as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
			comboBox.Items.AddRange(_bookFields);
			// HideTextEditor hides the combo's text box, so a target can only be picked from the
			// list and the cell always holds one of the _bookFields display names.
			comboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			
			// The source-field column is read-only; only the target column can be edited.
			gridView11.Columns[Localization.ImportWizard_CurrentFieldLabel].OptionsColumn.AllowEdit = false;
			gridView11.Columns[Localization.ImportWizard_HBFieldLabel].ColumnEdit = comboBox;
		}

        private string GetExistingFieldName(string headerToFind)
        {
            // Takes the first entry whose mapped field or display name equals the header, ignoring
            // case; a header of "TITLE" matches the entry whose mapped field is BookFields.Title's
            // name and yields that entry's display name.
            foreach (DisplayableFieldMapping map in _bookFields)
            {
                if (StringEval.IsEqualNoCase(map.MappedField, headerToFind) || StringEval.IsEqualNoCase(map.DisplayName, headerToFind))
                {
                    return map.DisplayName;
                }
            }
            // Unmatched headers get the same "not mapped" text the placeholder rows use, so they
            // are skipped when rules are built.
            return Localization.ImportWizard_formatList_Text;
        }


        /// <summary>
        /// Only the file's first line is read; if the file does not exist, record stays empty and
        /// the split runs on an empty string.
        /// </summary>
        private void getFieldHeaders(string filename)
	    {
	        string record = "";
            if (File.Exists(filename))
            {
                 using (StreamReader sr = File.OpenText(filename))
                {
                    record = sr.ReadLine();
                }
            }
            
            string delimiterToUse = _delimiter;
            // "[TAB]" is the stored token for a tab delimiter and is turned into a real tab
            // character before splitting; any other delimiter is used as is.
            if (StringEval.IsEqual(_delimiter, "[TAB]"))
            {
                delimiterToUse = "\t";
            }
            // The header list is refilled on each call, and blank entries from the split are
            // dropped, so only non-empty names become grid rows.
            _fieldHeaders.Clear();
            List<string> tempFieldHeaders = StringUtil.SplitString(record, delimiterToUse);
            foreach (string item in tempFieldHeaders)
            {
                if (StringEval.HasValue(item))
                {
                    _fieldHeaders.Add(item);
                }
            }
	    }
        #endregion
	
		#region Page 3 Handlers

		/// <summary>
		/// Generate format file based on users mapping
		/// </summary>
		private void CustomFormatPage3_BeforeMoveNext(object sender, CancelEventArgs e)
		{
			CustomConversionCreator customConversionCreator   = new CustomConversionCreator();
			customConversionCreator.Delimiter = _delimiter;
			// Column 1 of each row is the target display name chosen in the grid; rows still
			// showing the "not mapped" text produce no rule.
			for (int i = 0; i < _dataTable.Rows.Count; i++)
			{
				object[] objArray = _dataTable.Rows[i].ItemArray;
				string fieldMapToDisplayText = objArray[1] as string;

                if (!StringEval.IsEqualNoCase(fieldMapToDisplayText, Localization.ImportWizard_formatList_Text))
                {
                    // The display name is turned back into the field identifier stored in
                    // DisplayableFieldMapping, which is what the copy rule needs.
                    string mappedField = GetMappedFieldForDisplayText(fieldMapToDisplayText);

                    //if we are pulling field headers from the file, we are going to use those field headers to translate the existing fields
                    if (_useFieldHeaders)
                    {
                        // Header mode keys the rule by the header name at the same index, which
                        // relies on updateGrid building exactly one row per header in order.
                        customConversionCreator.createDirectCopyRule(_fieldHeaders[i], mappedField);
                    }
                    else
                    {
                        // Without headers the source is named by its zero-based row position, so
                        // the grid row labelled field 1 becomes source "0".
                        customConversionCreator.createDirectCopyRule(i.ToString(), mappedField);
                    }
                }               
			}

            // The headers are passed along after all rules exist and must be set before
            // createFormatFile writes the file.
            customConversionCreator.setHeaders(_fieldHeaders);
            customConversionCreator.createFormatFile();
			customConversionCreator = null;               
		}

        private string GetMappedFieldForDisplayText(string displayText)
        {
            // Matches display names only, ignoring case, and returns the first hit; the
            // placeholder entry and an unknown name both give an empty string.
            foreach (DisplayableFieldMapping map in _bookFields)
            {
                if(StringEval.IsEqualNoCase(displayText, map.DisplayName))
                {
                    return map.MappedField; 
                }
            }
            return string.Empty;
        }
        #endregion

        #region Page 4 Handlers
		/// <summary>
		/// Read file from a non-standard file depending on
		/// the mapping made by the user
		/// </summary>
		private void CustomFormatPage4_BeforeDisplay(object sender, System.EventArgs e)
		{
			// Marks the setup as using the user's custom mapping before the read starts on the
			// worker thread.
			_setup.CustomFormat = true;

			// Both directions stay locked while the background read runs;
			// OnReadFileWorkerCompleted unlocks them and moves the wizard on.
			CustomFormatPage4.AllowMovePrevious = false;
            CustomFormatPage4.AllowMoveNext = false;
			// The import file type is handed over as the worker's argument and cast back in
			// OnReadFileWorkerDoWork to choose a reader.
			_readFileWorker.RunWorkerAsync(_importFileType);
		}
		#endregion

        #region Wizard Behavior
        private void LoadFormatList()
        {
            // Both the backing list and the list box are cleared first, so calling this again does
            // not duplicate entries.
            _supportedFormats.Clear();
            formatList.Items.Clear();
            if (_importType == ImportType.Wants)
            {
                // Wants imports offer a single format, and listings offer eleven; both sets are
                // sorted before display.
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Homebase2, "Homebase_Wants", ImportFileType.Homebase2));
            }
            else
            {

                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Homebase3Xml, "HB3DownloadReportFormat", ImportFileType.Homebase3DownloadReport));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Homebase2, "Homebase_Listings", ImportFileType.Homebase2));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Alibris, "Alibris", ImportFileType.Alibris));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_Amazon, "Amazon_StandardBookLoader", ImportFileType.AmazonStandard));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_AmazonBookLoader, "Amazon_BookLoader", ImportFileType.AmazonBookLoader));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_BookRouter, "BookRouter", ImportFileType.BookRouter));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_BookTrakker, "BookTrakker", ImportFileType.BookTrakker));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_RecordManager, "RecordManager", ImportFileType.RecordManager));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_SellerEngine, "SellerEngine", ImportFileType.SellerEngine));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_UIEE, "UIEE", ImportFileType.UIEE));
                _supportedFormats.Add(new ImportFormatItem(Localization.ImportWizard_Format_ZVAB, "ZVAB", ImportFileType.ZVAB));
            }
            _supportedFormats.Sort();       
            // The list box holds the ImportFormatItem objects themselves, in the same sorted order
            // as _supportedFormats.
            formatList.Items.AddRange(_supportedFormats.ToArray());
        }

		private void wizard1_Cancel(object sender, System.EventArgs e)
		{
			// Only the import worker is cancelled here; cancellation is a request the worker has
			// to notice, so the loop waits until it stops.
			if (_importFileWorker.IsBusy) 
			{
				_importFileWorker.CancelAsync();
				// BackgroundWorker clears IsBusy only when its completion callback runs on this UI
				// thread, so without DoEvents pumping messages the loop would never end.
				while (_importFileWorker.IsBusy) 
				{
					// Keep UI messages moving, so the form remains 
					// responsive during the asynchronous operation.
					Application.DoEvents();
				}
			}
            this.Dispose();
            this.Close();
		}

		private void introductionPage1_BeforeDisplay(object sender, System.EventArgs e)
		{
			// Every visit to the introduction page points its Next button at the file location
			// page.
			introductionPage1.NextPage = HBFileLocationPage;
		}

		private void introductionPage1_AfterDisplay(object sender, System.EventArgs e)
		{		
		}

		#endregion

        #region BackgroundWorker
        private void OnReadFileWorkerProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The same percentage drives the progress bars on both pages that can start a file
            // read, whichever one is showing.
            fileReadProgressBar.Position = e.ProgressPercentage;
            customFormatReadProgress.Position = e.ProgressPercentage; 
        }

        private void OnReadFileWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Navigation is unlocked before any GoNext call, since CustomFormatPage4_BeforeDisplay
            // disabled both directions.
            CustomFormatPage4.AllowMovePrevious = true;
            CustomFormatPage4.AllowMoveNext = true;
            // An invalid file, or a read that failed, sends the user back to the format selection
            // page; a failed read is logged and its error shown. A valid one goes on to the data
            // options.
            if (e.Error != null)
            {
                log.Error("Error occured reading the import file", e.Error);
            }
            if (e.Error != null || !_setup.isFileValid())
            {
                if (MessageBox.Show(e.Error != null ? e.Error.Message : Localization.ImportWizard_MessageBox_IncorrectFormat, "", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                {
                    // On failure the format page's next step is redirected back to format
                    // selection before advancing, so the user can pick another format.
                    formatPage2.NextPage = formattoImportPage;
                    wizard.GoNext();
                }
            }
            else
            {
                // On success the same page is routed to data options instead, overriding any
                // earlier redirect.
                formatPage2.NextPage = dataOptionsPage;
                wizard.GoNext();
            }
        }
        
        /// <summary>
        /// Runs on the worker thread; an exception thrown by either reader is caught by
        /// BackgroundWorker and reported as e.Error in OnReadFileWorkerCompleted.
        /// </summary>
        private void OnReadFileWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ImportFileType importFileType = (ImportFileType)e.Argument;
            switch (importFileType)
            {
                // The XML download report has its own reader; every other listed type goes through
                // ReadFile, and any type not listed does no read at all.
                case ImportFileType.Homebase3DownloadReport:
                    _setup.ReadXMLRecords();
                    break;
                case ImportFileType.Homebase2:
                case ImportFileType.Alibris:
                case ImportFileType.AmazonStandard:
                case ImportFileType.AmazonBookLoader:
                case ImportFileType.BookTrakker:
                case ImportFileType.BookRouter:
                case ImportFileType.UIEE:
                case ImportFileType.RecordManager:
                case ImportFileType.SellerEngine:
                case ImportFileType.ZVAB:
                case ImportFileType.Custom:

                    _setup.ReadFile();
                    break;
            }         
        }

        #endregion

        #region Page Handlers

        private void dataOptionsPage_BeforeDisplay(object sender, System.EventArgs e)
        {
            // Each visit resets ID and purge choices to their defaults and reselects the typical
            // option, so earlier custom choices are not carried over.
            _setup.setBookids(false);
            _setup.setPurge(false);
            typicalButton.Checked = true;
            _typicalSelected = true;
            switch (_importType)
            {
                // Both routes lead to confirmation; only the previous page differs, and import
                // types not listed keep whatever routing they had.
                case ImportType.HomeBase23:
                    dataOptionsPage.NextPage = optionConfirmationPage;
                    dataOptionsPage.PreviousPage = HBFileLocationPage;
                    break;
                case ImportType.Listings:
                case ImportType.Wants:
                    dataOptionsPage.NextPage = optionConfirmationPage;
                    dataOptionsPage.PreviousPage = filetoImportPage;
                    break;
            }
        }

        private void dataOptionsPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            // The custom path leaves the mapping tables untouched; the typical path rebuilds all
            // six from the values found in the file.
            if (_typicalSelected)
            {
                _bindinglist = _setup.getBindingsFromFile();
                _conditionlist = _setup.getBookConditionsFromFile();
                _jconditionlist = _setup.getJacketConditionsFromFile();
                _printinglist = _setup.getPrintingsFromFile();
                _editionlist = _setup.getEditionsFromFile();
                _signedlist = _setup.getSignaturesFromFile();

                // Each table maps a value found in the file to null, which stands for "no mapping
                // chosen yet."
                _bindingMappings = new Hashtable();
                _bookConditionMappings = new Hashtable();
                _jacketConditionMappings = new Hashtable();
                _editionMappings = new Hashtable();
                _printingMappings = new Hashtable();
                _signatureMappings = new Hashtable();

                // Hashtable.Add throws on a repeated key, so each list read from the file must
                // hold every value only once.
                foreach (string binding in _bindinglist)
                {
                    _bindingMappings.Add(binding, null);
                }
                foreach (string cond in _conditionlist)
                {
                    _bookConditionMappings.Add(cond, null);
                }
                foreach (string jcond in _jconditionlist)
                {
                    _jacketConditionMappings.Add(jcond, null);
                }
                foreach (string ed in _editionlist)
                {
                    _editionMappings.Add(ed, null);
                }
                foreach (string print in _printinglist)
                {
                    _printingMappings.Add(print, null);
                }
                foreach (string sign in _signedlist)
                {
                    _signatureMappings.Add(sign, null);
                }
            }
        }

        private void typicalButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires for the button being cleared as well as the one being set, so
            // only the checked state acts here.
            if (typicalButton.Checked == true)
            {
                _setup.setBookids(false);
                _setup.setPurge(false);
                _typicalSelected = true;
                // Typical skips the detailed option pages and goes straight to confirmation.
                dataOptionsPage.NextPage = optionConfirmationPage;
            }

        }

        private void customButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (customButton.Checked == true)
            {
                // Custom sends the user through the ID choice page next instead of confirmation.
                dataOptionsPage.NextPage = IDsChoicePage;
                _typicalSelected = false;
            }
        }

        private void IDsChoicePage_BeforeDisplay(object sender, System.EventArgs e)
        {
            _setup.setBookids(false);
            // Checking this button also raises fileIDsButton_CheckedChanged, which repeats the
            // setBookids(false) default.
            fileIDsButton.Checked = true;
        }

        private void fileIDsButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each radio handler acts only when its button becomes checked, passing that choice's
            // value to the setup.
            if (fileIDsButton.Checked == true)
            {
                _setup.setBookids(false);
            }
        }

        private void newIDsButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (newIDsButton.Checked == true)
            {
                _setup.setBookids(true);
            }
        }

        private void purgeYesButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (purgeYesButton.Checked == true)
            {
                _setup.setPurge(false);
            }
        }

        private void purgeNoButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (purgeNoButton.Checked == true)
            {
                _setup.setPurge(true);
            }
        }

        private void mergeorzapPage_BeforeDisplay(object sender, System.EventArgs e)
        {
            _setup.setPurge(false);
            // Checking purgeYesButton runs its handler, which passes the same false value set on
            // the line above, and the page then routes on to the binding-mapping page.
            purgeYesButton.Checked = true;
            mergeorzapPage.NextPage = MapBindingPage;
        }
        
        #endregion

	}
}
