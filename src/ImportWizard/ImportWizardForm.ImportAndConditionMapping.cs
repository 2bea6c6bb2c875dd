/*
 * Drives the import wizard from reading the file's value lists up to running the import in the
 * background. Binding, book condition, jacket condition, edition, printing and signature values
 * are read through _setup and checked against existing mappings. Any mapping page whose list is
 * null, empty or fully mapped is skipped by rewriting NextPage and PreviousPage links. The mapping
 * pages shown here fill two-column grids, and their BeforeMoveNext handlers turn each grid into a
 * Hashtable and a summary row for the confirmation grid. Once the confirmation page appears, the
 * mappings go to ListingHelper and a BackgroundWorker runs the import, reporting progress back to
 * the form.
 */
using System;
using HomeBaseAppForms;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraEditors;
using HomeBase.Parsing;
using HomeBase.ANZLITLookup;
using HomeBase.Common;
using HomeBase.ConversionEngine;
using HomeBase.DataModel;
using HomeBaseAppForms.Dialogs;
using HomeBase.DataModel.Xpo;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Core;
using HomeBase.ResourceFiles;
using Divelements.WizardFramework;

namespace HomeBase.ImportWizard
{
	public partial class ImportWizardForm : DevExpress.XtraEditors.XtraForm
	{
		#region GUI Event Handlers
		/// <summary>
		/// Reloads all six value lists and the file's location list from _setup. It then clears the
		/// matching _all...Mapped flag for any list holding a value that the mapped check rejects.
		/// This handler only ever clears those flags and never sets them.
		/// </summary>
		private void mergeorzapPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Get lists fom file
			_bindinglist = _setup.getBindingsFromFile();
			_conditionlist = _setup.getBookConditionsFromFile();
			_jconditionlist = _setup.getJacketConditionsFromFile();
			_printinglist = _setup.getPrintingsFromFile();
			_editionlist = _setup.getEditionsFromFile();
			_signedlist = _setup.getSignaturesFromFile();
			// The location list is not checked here; it is handed to ListingHelper when the import
			// starts.
			_fileLocationList = _setup.getLocationsFromFile();

			foreach(String item in _bindinglist)
			{
				// The mapping pages call these checks with true and then read the item they leave
				// behind; this pass uses only the yes/no result.
				if(!bindingMapped(item, false))
				{
					_allBindingsMapped = false;
				}
			}
			foreach(String itemB in _conditionlist)
			{
				if(!bookConditionMapped(itemB, false))
				{
					_allBookConditionsMapped = false;
				}
			}

			foreach(String itemJ in _jconditionlist)
			{
				if(!jacketConditionMapped(itemJ, false))
				{
					_allJacketConditionsMapped = false;
				}
			}

			foreach(String itemE in _editionlist)
			{
				// editionMapped takes only the value, unlike the other five checks.
				if(!editionMapped(itemE))
				{
					_allEditionsMapped = false;
				}
			}

			foreach(String itemP in _printinglist)
			{
				if(!printingMapped(itemP, false))
				{
					_allPrintingsMapped = false;
				}
			}

			foreach(String itemS in _signedlist)
			{
				if(!signatureMapped(itemS, false))
				{
					_allSignaturesMapped = false;
				}
			}

			//set the next page after map lists
			if( ((_bindinglist == null) || (_bindinglist.Count == 0) || _allBindingsMapped))
			{
				// Each nested test moves NextPage one page further only while every earlier
				// category needs no mapping, and links that page back here so Back skips the
				// bypassed pages. Example: bindings all mapped, book conditions empty, jacket
				// conditions with one unmapped value gives mapBookConditionPage, then
				// mapJacketConditionPage, and stops there. If bindings still need mapping,
				// NextPage is left as it was.
				mergeorzapPage.NextPage = mapBookConditionPage;
				mapBookConditionPage.PreviousPage = mergeorzapPage;

				if( ((_conditionlist == null) || (_conditionlist.Count == 0) || _allBookConditionsMapped) )
				{
					mergeorzapPage.NextPage = mapJacketConditionPage;
					mapJacketConditionPage.PreviousPage = mergeorzapPage;

					if(((_jconditionlist == null) || (_jconditionlist.Count == 0) || _allJacketConditionsMapped))
					{
						mergeorzapPage.NextPage = mapEditionPage;
						mapEditionPage.PreviousPage = mergeorzapPage;

						if(((_editionlist == null) || (_editionlist.Count == 0) || _allEditionsMapped))
						{
							mergeorzapPage.NextPage = mapPrintingPage;
							mapPrintingPage.PreviousPage = mergeorzapPage;

							if(((_printinglist == null) || (_printinglist.Count == 0) || _allPrintingsMapped))
							{
								mergeorzapPage.NextPage = mapSignaturePage;
								mapSignaturePage.PreviousPage = mergeorzapPage;

								if(((_signedlist == null) || (_signedlist.Count == 0) || _allSignaturesMapped))
								{
									// Reached only when none of the six lists needs mapping, so
									// the wizard goes straight to the confirmation grid.
									mergeorzapPage.NextPage = optionConfirmationPage;
									optionConfirmationPage.PreviousPage = mergeorzapPage;
								}
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Rebuilds the summary grid on every display. It then sets Back to dataOptionsPage when
		/// _typicalSelected, otherwise to mergeorzapPage. This replaces any PreviousPage set
		/// earlier by the mapping pages' handlers.
		/// </summary>
		private void optionConfirmationPage_BeforeDisplay(object sender, System.EventArgs e)
		{
			//Setup the data for the DataGrid
			displayDataOptions();

			if(_typicalSelected)
			{
				optionConfirmationPage.PreviousPage = dataOptionsPage;

			}
			else
			{
				optionConfirmationPage.PreviousPage = mergeorzapPage;
			}
			optionConfirmationPage.NextPage = optionConfImportPage;
		}

		//---------------------------------------------------------------
		//	Display data from the users selection on the options page in
		//	a data grid.
		//---------------------------------------------------------------
		private void displayDataOptions()
		{
			DataColumn dataColumn = null;

			//Create the grids columns
			string[] values = {	Localization.ImportWizard_DataOptions_Action,
								  Localization.ImportWizard_DataOptions_ActionToOccur };

			_dataTable					= new DataTable("Controls");
			dataOptionsView.Table		= new DataTable("DataOptions");

			// The column names are the localized captions themselves, which is why gridView18
			// later finds its columns by those same strings.
			for(int i = 0; i < values.Length; i++)
			{
				string Item = values[i];
				dataColumn = new DataColumn(Item);
				_dataTable.Columns.Add(dataColumn);
			}

			//Update the data with the users choices
			string[] options;

			// Two rows always come first: whether book IDs are overwritten and whether existing
			// data is purged, each shown with the localized yes or no label.
			if (_setup.getBookids())
			{
				string[] tmp = {Localization.ImportWizard_Options_overwriteIDs,
								  Localization.ImportWizard_yesLabel};

				options = tmp;
				_dataTable.Rows.Add(options);
			}
			else
			{
				string[] tmp = {Localization.ImportWizard_Options_overwriteIDs,
								  Localization.ImportWizard_noLabel};

				options = tmp;
				_dataTable.Rows.Add(options);
			}

			if (_setup.getPurge())
			{
				string[] tmp = {Localization.ImportWizard_Options_purgeExisting,
								  Localization.ImportWizard_yesLabel};

				options = tmp;
				_dataTable.Rows.Add(options);
			}
			else
			{
				string[] tmp = {Localization.ImportWizard_Options_purgeExisting,
								  Localization.ImportWizard_noLabel};

				options = tmp;
				_dataTable.Rows.Add(options);
			}

			//Display the rest of the options only if they are not empty
			if (_bindingOptionsExist)
			{
				// A mapping row appears only if at least one value on its page was mapped to a
				// label. Its second cell is the text accumulated in BeforeMoveNext, such as
				// "HC->Hardcover; ".
				_dataTable.Rows.Add(_bindingOptionsRow);
			}
			if(_bookConditionOptionsExist)
			{
				_dataTable.Rows.Add(_bookConditionOptionsRow);
			}
			if(_jacketConditionOptionsExist)
			{
				_dataTable.Rows.Add(_jacketConditionOptionsRow);
			}
			if(_editionOptionsExist)
			{
				_dataTable.Rows.Add(_editionOptionsRow);
			}
			if(_printingOptionsExist)
			{
				_dataTable.Rows.Add(_printingOptionsRow);
			}
			if(_signatureOptionsExist)
			{
				_dataTable.Rows.Add(_signatureOptionsRow);
			}

			//Set the data for the grid
			dataOptionsGrid.DataSource = _dataTable;

			//Create item for the Action To Occur column that is a multiline edit box
			DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit
				= (DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit)dataOptionsGrid.RepositoryItems.Add("MemoEdit");
			// Action To Occur uses a read-only memo editor so long mapping summaries can wrap over
			// several lines.
			repositoryItemMemoEdit.ReadOnly = true;
			gridView18.Columns[ Localization.ImportWizard_DataOptions_ActionToOccur ].ColumnEdit = repositoryItemMemoEdit;

			//Stop the action column from being alterable.
			DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemActionEdit
				= (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)dataOptionsGrid.RepositoryItems.Add("TextEdit");
			repositoryItemActionEdit.ReadOnly = true;
			gridView18.Columns[ Localization.ImportWizard_DataOptions_Action ].ColumnEdit = repositoryItemActionEdit;
		}

		private void optionConfImportPage_BeforeDisplay(object sender, System.EventArgs e)
		{
			//do nothing by design
		}

		//-------------------------------------------------------------
		//	Handler for when the confirmation page of the wizard is
		//	reached. Starts the import in the background.
		//-------------------------------------------------------------
		private void optionConfImportPage_AfterDisplay(object sender, System.EventArgs e)
		{
			this.optionConfImportPage.AllowCancel = true;

			// When purging, the label first shows the deleting text and the bar is hidden. The
			// first progress report makes the bar visible again and replaces the label text.
			if(_setup.getPurge())
			{
				importingLabel.Text = Localization.ImportWizard_deletingLabel;
				importFileProgressBar.Visible = false;
			}

			try
			{
				// The importing page shows the same summary table that displayDataOptions built.
				dataOptionsImporting.DataSource = _dataTable;

				//set the mappings in the import setup
				_setup.convertInit.ListingHelper.setBindingMappings(_bindingMappings);
				// The mappings, locations and the five edition string sets are all set before
				// RunWorkerAsync, because the worker imports through _setup and reads them there.
				_setup.convertInit.ListingHelper.setBookConditionMappings(_bookConditionMappings);
				_setup.convertInit.ListingHelper.setJacketConditionMappings(_jacketConditionMappings);
				_setup.convertInit.ListingHelper.setEditionMappings(_editionMappings);
				_setup.convertInit.ListingHelper.setPrintingMappings(_printingMappings);
				_setup.convertInit.ListingHelper.setSignatureMappings(_signatureMappings);
				_setup.convertInit.ListingHelper.setLocationList(_fileLocationList);
				_setup.convertInit.ListingHelper.setFirstEdStrings(firstEdStrings);
				_setup.convertInit.ListingHelper.setSecondEdStrings(secondEdStrings);
				_setup.convertInit.ListingHelper.setThirdEdStrings(thirdEdStrings);
				_setup.convertInit.ListingHelper.setFourthEdStrings(fourthEdStrings);
				_setup.convertInit.ListingHelper.setFifthEdStrings(fifthEdStrings);

				// begin the import and the progress bar update
				//-------------------
				_importFileWorker.RunWorkerAsync(_importFileType);
				//-------------------
			}
			catch(Exception ex)
			{
				// A failure while handing over mappings or starting the worker is only logged,
				// with no message box and no change of page. This includes the
				// InvalidOperationException RunWorkerAsync throws when the worker is already busy.
				log.Error("Exception occured when trying to import file", ex);
			}
		}

		/// <summary>
		/// Takes a status percentage and passes it, with a label chosen from the sender's type, to
		/// ReportProgress. The control updates then run in the worker's ProgressChanged event
		/// rather than on the calling thread.
		/// </summary>
		private void UpdateImportProgressBar(object sender, int status)
		{
			// With no worker the update is dropped.
			if (_importFileWorker != null)
			{
				_importFileWorker.ReportProgress(status, GetUpdateStringFromSender(sender));
			}
		}

		/// <summary>
		/// Picks the status text from the reporting writer's type. Any other sender, including
		/// null, gives an empty label.
		/// </summary>
		private string GetUpdateStringFromSender(object sender)
		{
			if (sender is DBWriter)
			{
				return Localization.ImportWizard_Status_ImportingListings;
			}
			else if (sender is ClientsWriter)
			{
				return Localization.ImportWizard_Status_ImportingClients;
			}
			else if (sender is InvoicesWriter)
			{
				return Localization.ImportWizard_Status_ImportingInvoices;
			}
			else if (sender is WantsWriter)
			{
				return Localization.ImportWizard_Status_ImportingWants;
			}
			else
				return string.Empty;
		}

		#region BackgroundWorker Event Handlers

		private void OnImportFileWorkerProgessChanged(object sender, ProgressChangedEventArgs e)
		{
			// UserState is the string from GetUpdateStringFromSender, and ProgressPercentage is
			// the status passed to UpdateImportProgressBar.
			importingLabel.Text = e.UserState.ToString();
			importFileProgressBar.Visible = true;
			importFileProgressBar.Position = e.ProgressPercentage;
			// Refresh repaints at once so the label and bar keep pace with the import.
			this.Refresh();
		}

		/// <summary>
		/// On cancel the form is disposed before Close is called. If the import failed, the error
		/// is logged and shown. Otherwise both next-page links
		/// are pointed at the finish page and the wizard moves forward automatically.
		/// </summary>
		private void OnImportFileWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				this.Dispose();
				this.Close();
			}
			else if (e.Error != null)
			{
				log.Error("Exception occured when trying to import file", e.Error);
				// On error the wizard stays on the current page, and neither NextPage link is
				// changed.
				XtraMessageBox.Show(this, e.Error.Message);
			}
			else
			{
				//Go to finish page after importing.
				importHBDataPage.NextPage = finishPage1;
				// Setting both links lets GoNext reach the finish page from whichever of the two
				// pages is current.
				optionConfImportPage.NextPage = finishPage1;
				wizard.GoNext();
			}
		}

		/// <summary>
		/// Runs on the worker thread and calls only _setup and the statistics model, not form
		/// controls. e.Argument is the _importFileType passed to RunWorkerAsync. An exception
		/// thrown here reaches OnImportFileWorkerCompleted as e.Error.
		/// </summary>
		private void OnImportFileWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			// Start the import statistics session
			HomeBaseApp.Model.ImportStatistics.StartImportSession();

			// A type that matches no case runs no import, but a statistics session is still
			// started and ended.
			switch((ImportFileType)e.Argument)
			{
				//----------------------------------------------
				//	Import a 2.3 binary data file
				//----------------------------------------------
				case ImportFileType.Homebase23DataFile:
					// Only this case passes a file argument to _setup.
					_setup.importOldHBDataFile(_selectedHB2DataFile);
					break;
				//----------------------------------------------
				//	Import a HB 3.0 download report
				//----------------------------------------------
				case ImportFileType.Homebase3DownloadReport:
					_setup.importHB3File();
					break;
				//-------------------------------------------------
				//	Import a non HB 3.0 file
				//-------------------------------------------------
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
					// Every remaining listed format uses the shared processFile path.
					_setup.processFile();
					break;
			}

			// End the import statistics session
			HomeBaseApp.Model.ImportStatistics.EndImportSession();
		}

		#endregion

		/// <summary>
		/// Reloads the binding list and offers every BindingList label with IsBelravelOwned set as
		/// a drop-down choice. The grid is filled only while its table has no rows, so choices made
		/// on an earlier visit survive Back and Next. Values that are already mapped are left out,
		/// and each remaining value gets a suggested label or the placeholder text.
		/// </summary>
		private void mapBindingPage_BeforeDisplay(object sender, System.EventArgs e)
		{
			_bindinglist = _setup.getBindingsFromFile();

			//Generate the combo box for the list in the cell of the second column.
			DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo1
				= (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
					bindingMapGrid.RepositoryItems.Add("ComboBoxEdit");

			foreach(LookupListItem item in HomeBaseApp.Model.Lists.BindingList.ListItems)
			{
				if (item.IsBelravelOwned)
				{
					combo1.Items.Add(item.Label);
				}
			}

			// If every value was already mapped the table stays empty, so it is rebuilt on each
			// visit with the same empty result.
			if(_bindingDataTable.Rows.Count == 0)
			{
				//Create the grids columns
				_bindingDataTable = new DataTable("Controls");
				_bindingDataTable.Columns.Add(new DataColumn("CustomMapping"));
				_bindingDataTable.Columns.Add(new DataColumn("HBMapping"));

				if(_bindinglist != null)
				{
					_displayedBindingsCount = 0;
					for(int i = 0; i < _bindinglist.Count; i++)
					{

						// Reset before each call, since bindingMapped called with true may leave a
						// suggested item here. Otherwise a suggestion left from the previous value
						// would be shown for this one.
						_bindingMapItem = null;

						if(!bindingMapped(_bindinglist[i] as string, true))
						{
							if(_bindingMapItem != null)
							{
								log.DebugFormat("Map To item: {0}", _bindingMapItem.Label);
								log.DebugFormat("Auto Mapping: {0}", _bindinglist[i]);

								string[] values = {_bindinglist[i] as string, _bindingMapItem.Label};
								_bindingDataTable.Rows.Add(values);
								_displayedBindingsCount++;
							}
							else
							{
								// The placeholder text marks the row as unmapped;
								// mapBindingPage_BeforeMoveNext looks for exactly this string.
								string[] values = {_bindinglist[i] as string, Localization.ImportWizard_formatList_Text};
								_bindingDataTable.Rows.Add(values);
								_displayedBindingsCount++;
							}
						}
					}
				}
			}

			//Update the grid with the binding data
			bindingMapGrid.DataSource = _bindingDataTable;

			//Format Columns
			//-------------------
			combo1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			gridView12.Columns["CustomMapping"].Caption =  Localization.ImportWizard_mapping_FileBinding;
			gridView12.Columns["HBMapping"].Caption =  Localization.ImportWizard_mapping_HBBinding;
			// Only the HBMapping column can be edited, through combo1, whose disabled text editor
			// lets the user pick a listed label but not type one.
			gridView12.Columns["CustomMapping"].OptionsColumn.AllowEdit = false;
			gridView12.Columns["HBMapping"].ColumnEdit = combo1;
			//-------------------
		}

		/// <summary>
		/// Rebuilds _bindingMappings from the grid on every forward move. The key is the file value
		/// from column 0; the value is the chosen label from column 1, or null while the row still
		/// shows the placeholder. Hashtable.Add throws on a duplicate key, so each file value may
		/// appear in only one row.
		/// </summary>
		private void mapBindingPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_bindingMappings = new Hashtable();

			if(_bindinglist != null)
			{
				for(int i = 0; i < _bindingDataTable.Rows.Count; i++)
				{
					object[] items = _bindingDataTable.Rows[i].ItemArray;

					if(!items[1].ToString().Equals(Localization.ImportWizard_formatList_Text))
					{
						_bindingOptionsExist = true;

						// originalValue holds the chosen label and mappedValue the file value, so
						// the Hashtable maps file value to label.
						string originalValue    = items[1] as string;
						string mappedValue      = items[0] as string;
						_bindingMappings.Add(mappedValue,originalValue);
						// Each mapped row appends its "value->label; " pair to the summary cell
						// shown on the confirmation page.
						_bindingOptionsRow[1] += mappedValue + "->" + originalValue + "; ";
					}
					else
					{
						string mappedValue = items[0] as string;
						_bindingMappings.Add(mappedValue, null);
					}
				}
			}

			// The chain starts at book conditions, the category after this page's own, and uses
			// the same tests as mergeorzapPage_BeforeMoveNext.
			if( ((_conditionlist == null) || (_conditionlist.Count == 0) || _allBookConditionsMapped) )
			{
				MapBindingPage.NextPage = mapJacketConditionPage;
				mapJacketConditionPage.PreviousPage = MapBindingPage;

				if(((_jconditionlist == null) || (_jconditionlist.Count == 0) || _allJacketConditionsMapped))
				{
					MapBindingPage.NextPage = mapEditionPage;
					mapEditionPage.PreviousPage = MapBindingPage;

					if(((_editionlist == null) || (_editionlist.Count == 0) || _allEditionsMapped))
					{
						MapBindingPage.NextPage = mapPrintingPage;
						mapPrintingPage.PreviousPage = MapBindingPage;

						if(((_printinglist == null) || (_printinglist.Count == 0) || _allPrintingsMapped))
						{
							MapBindingPage.NextPage = mapSignaturePage;
							mapSignaturePage.PreviousPage = MapBindingPage;

							if(((_signedlist == null) || (_signedlist.Count == 0) || _allSignaturesMapped))
							{
								MapBindingPage.NextPage = optionConfirmationPage;
								optionConfirmationPage.PreviousPage = MapBindingPage;
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Follows the binding page's flow for book conditions, except that the grid is filled
		/// before the combo is built. The combo offers the BookConditionList labels with
		/// IsBelravelOwned set.
		/// </summary>
		private void mapBookConditionPage_BeforeDisplay(object sender, System.EventArgs e)
		{

			_conditionlist = _setup.getBookConditionsFromFile();

			//Create the grids columns

			if(_bookConditionDataTable.Rows.Count == 0)
			{

				_bookConditionDataTable = new DataTable("Controls");
				_bookConditionDataTable.Columns.Add(new DataColumn("CustomMapping"));
				_bookConditionDataTable.Columns.Add(new DataColumn("HBMapping"));

				if(_conditionlist != null)
				{
					_displayedBookConditionsCount = 0;
					for(int i = 0; i < _conditionlist.Count; i++)
					{
						// Reset so that a suggestion left from the previous value is not reused
						// for this one.
						_bookConditionMapItem = null;

						if(!bookConditionMapped(_conditionlist[i] as string, true))
						{
							//if it does not find a category just display the point without a map to
							if(_bookConditionMapItem != null)
							{
								string[] values = {_conditionlist[i] as string, _bookConditionMapItem.Label};
								_bookConditionDataTable.Rows.Add(values);
								_displayedBookConditionsCount++;
							}
							else
							{
								string[] values = {_conditionlist[i] as string, Localization.ImportWizard_formatList_Text};
								_bookConditionDataTable.Rows.Add(values);
								_displayedBookConditionsCount++;
							}
						}
					}
				}
			}

			//Generate the combo box for the list in the cell of the second column.
			DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo2
				= (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
					bookConditionMapGrid.RepositoryItems.Add("ComboBoxEdit");

			foreach(LookupListItem item in HomeBaseApp.Model.Lists.BookConditionList.ListItems)
			{
				if (item.IsBelravelOwned)
				{
					combo2.Items.Add(item.Label);
				}
			}

			//Update the grid with the book Condition data
			bookConditionMapGrid.DataSource = _bookConditionDataTable;

			//Format Columns
			//-------------------
			combo2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			gridView13.Columns["CustomMapping"].Caption = Localization.ImportWizard_mapping_FileBCondition;
			gridView13.Columns["HBMapping"].Caption = Localization.ImportWizard_mapping_HBBCondition;
			gridView13.Columns["CustomMapping"].OptionsColumn.AllowEdit = false;
			gridView13.Columns["HBMapping"].ColumnEdit = combo2;
			//-------------------

		}

		/// <summary>
		/// Converts the book condition grid as the binding page does, into _bookConditionMappings
		/// and _bookConditionOptionsRow. Page chaining then starts from jacket conditions.
		/// </summary>
		private void mapBookConditionPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_bookConditionMappings = new Hashtable();

			if(_conditionlist != null)
			{
				for(int i = 0; i < _bookConditionDataTable.Rows.Count; i++)
				{
					string mappedValue			= "";
					object[] items				= _bookConditionDataTable.Rows[i].ItemArray;

					// Rows still showing the placeholder text map to null, so an untouched row is
					// recorded as unmapped rather than skipped.
					if(!items[1].ToString().Equals(Localization.ImportWizard_formatList_Text))
					{
						string originalValue	= "";
						_bookConditionOptionsExist = true;
						mappedValue				= items[0] as string;
						originalValue			= items[1] as string;
						_bookConditionMappings.Add(mappedValue,originalValue);
						_bookConditionOptionsRow[1] += mappedValue + "->" + originalValue + "; ";

					}
					else
					{
						mappedValue = items[0] as string;
						_bookConditionMappings.Add(mappedValue, null);
					}
				}
			}

			if(((_jconditionlist == null) || (_jconditionlist.Count == 0) || _allJacketConditionsMapped))
			{
				mapBookConditionPage.NextPage = mapEditionPage;
				mapEditionPage.PreviousPage = mapBookConditionPage;

				if(((_editionlist == null) || (_editionlist.Count == 0) || _allEditionsMapped))
				{
					mapBookConditionPage.NextPage = mapPrintingPage;
					mapPrintingPage.PreviousPage = mapBookConditionPage;

					if(((_printinglist == null) || (_printinglist.Count == 0) || _allPrintingsMapped))
					{
						mapBookConditionPage.NextPage = mapSignaturePage;
						mapSignaturePage.PreviousPage = mapBookConditionPage;

						if(((_signedlist == null) || (_signedlist.Count == 0) || _allSignaturesMapped))
						{
							mapBookConditionPage.NextPage = optionConfirmationPage;
							optionConfirmationPage.PreviousPage = mapBookConditionPage;
						}
					}
				}
			}

		}

		/// <summary>
		/// Follows the binding page's flow for jacket conditions, using JacketConditionList labels
		/// with IsBelravelOwned set.
		/// </summary>
		private void mapJacketConditionPage_BeforeDisplay(object sender, System.EventArgs e)
		{

			_jconditionlist = _setup.getJacketConditionsFromFile();

			if(_jacketConditionDataTable.Rows.Count == 0)
			{
				//Create the grids columns
				_jacketConditionDataTable = new DataTable("Controls");
				_jacketConditionDataTable.Columns.Add(new DataColumn("CustomMapping"));
				_jacketConditionDataTable.Columns.Add(new DataColumn("HBMapping"));

				if(_jconditionlist != null)
				{
					_displayedJackConditionsCount = 0;
					for(int i = 0; i < _jconditionlist.Count; i++)
					{
						// Reset so that a suggestion left from the previous value is not reused
						// for this one.
						_jacketConditionMapItem = null;

						if(!jacketConditionMapped(_jconditionlist[i] as string, true))
						{

							//if it does not find  category just display the point without a map to
							if(_jacketConditionMapItem != null)
							{
								string[] values = {_jconditionlist[i] as string, _jacketConditionMapItem.Label};
								_jacketConditionDataTable.Rows.Add(values);
								_displayedJackConditionsCount++;
							}
							else
							{
								string[] values = {_jconditionlist[i] as string, Localization.ImportWizard_formatList_Text};
								_jacketConditionDataTable.Rows.Add(values);
								_displayedJackConditionsCount++;
							}
						}
					}
				}
			}

			//Generate the combo box for the list in the cell of the second column.
			DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo3
				= (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
					jacketConditionMapGrid.RepositoryItems.Add("ComboBoxEdit");
			combo3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

			foreach(LookupListItem item in HomeBaseApp.Model.Lists.JacketConditionList.ListItems)
			{
				if (item.IsBelravelOwned)
				{
					combo3.Items.Add(item.Label);
				}
			}

			//Update the grid with the data
			jacketConditionMapGrid.DataSource = _jacketConditionDataTable;

			//Format Columns
			//-------------------
			gridView14.Columns["CustomMapping"].Caption = Localization.ImportWizard_mapping_FileJCondition;
			gridView14.Columns["HBMapping"].Caption = Localization.ImportWizard_mapping_HBJCondition;
			gridView14.Columns["CustomMapping"].OptionsColumn.AllowEdit = false;
			gridView14.Columns["HBMapping"].ColumnEdit = combo3;
			//-------------------

		}

		/// <summary>
		/// Converts the jacket condition grid as the other mapping pages do. Page chaining starts
		/// from editions and reaches the confirmation page only when editions, printings and
		/// signatures all need no mapping.
		/// </summary>
		private void mapJacketConditionPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_jacketConditionMappings = new Hashtable();

			if(_jconditionlist != null)
			{
				for(int i = 0; i < _jacketConditionDataTable.Rows.Count; i++)
				{
					string mappedValue			= "";
					object[] items				= _jacketConditionDataTable.Rows[i].ItemArray;

					if(!items[1].ToString().Equals(Localization.ImportWizard_formatList_Text))
					{
						string originalValue	= "";
						_jacketConditionOptionsExist = true;
						mappedValue				= items[0] as string;
						originalValue			= items[1] as string;
						_jacketConditionMappings.Add(mappedValue,originalValue);
						// For example, two mapped rows append "VG->Very Good; G->Good; " to the
						// summary cell.
						_jacketConditionOptionsRow[1] += mappedValue + "->" + originalValue + "; ";

					}
					else
					{
						mappedValue = items[0] as string;
						_jacketConditionMappings.Add(mappedValue, null);
					}
				}
			}

			if(((_editionlist == null) || (_editionlist.Count == 0) || _allEditionsMapped))
			{
				mapJacketConditionPage.NextPage = mapPrintingPage;
				mapPrintingPage.PreviousPage = mapJacketConditionPage;

				if(((_printinglist == null) || (_printinglist.Count == 0) || _allPrintingsMapped))
				{
					mapJacketConditionPage.NextPage = mapSignaturePage;
					mapSignaturePage.PreviousPage = mapJacketConditionPage;

					if(((_signedlist == null) || (_signedlist.Count == 0) || _allSignaturesMapped))
					{
						mapJacketConditionPage.NextPage = optionConfirmationPage;
						optionConfirmationPage.PreviousPage = mapJacketConditionPage;
					}
				}

			}

		}

		#endregion
	}
}
