/*
 * Maps values read from an import file (editions, printings, signatures) onto HomeBase lookup
 * lists and runs several other wizard page handlers. Each mapping page's BeforeDisplay loads the
 * file values through _setup and builds a two-column DataTable once. Each row is pre-filled with a
 * guessed HB label or the placeholder text, and a combobox editor lists the allowed list items.
 * BeforeMoveNext turns that table into a Hashtable from file value to HB label, appends a readable
 * summary to an options row, and picks the next page by skipping pages that have nothing to map.
 * Private helpers compare file values with lookup labels; the remaining handlers route by import
 * type, handle format choice, show the delimiter, forward progress and dispose.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using log4net;
using DevExpress.XtraGrid;
using HomeBase.ConversionEngine;
using HomeBase.ConversionEngine.Filters;
using HomeBase.DataModel.Collections;
using HomeBase.DataModel.Collections.Xpo;
using HomeBase.DataModel.EntityInterfaces;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.ResourceFiles;

namespace HomeBase.ImportWizard
{
    public partial class ImportWizardForm : DevExpress.XtraEditors.XtraForm
    {
        #region Mapping Page
        /// <summary>
        /// Builds the edition mapping grid. File values that already match an owned edition label
        /// are left out; every other value gets a row pre-set to a guessed HB edition or to the
        /// placeholder text.
        /// </summary>
        private void mapEditionPage_BeforeDisplay(object sender, EventArgs e)
        {
            // Re-read on every display, so later steps on this page and in BeforeMoveNext see the
            // file's current edition list.
            _editionlist = _setup.getEditionsFromFile();
            
            // The combobox becomes the editor of the HB column, so the user can only choose among
            // the labels added below.
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
            // item1 to item1e hold the list items whose code is 22 to 26. The edition guesses
            // further down take their row labels from these items.
            HomeBase.DataModel.Xpo.LookupListItem item1 = null;
            HomeBase.DataModel.Xpo.LookupListItem item1b = null;
            HomeBase.DataModel.Xpo.LookupListItem item1c = null;
            HomeBase.DataModel.Xpo.LookupListItem item1d = null;
            HomeBase.DataModel.Xpo.LookupListItem item1e = null;

            repositoryItemComboBox1 = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
                editionMapGrid.RepositoryItems.Add("ComboBoxEdit");
            // HideTextEditor makes the combobox pick-only, so a cell can only hold a listed label
            // or the placeholder it started with.
            repositoryItemComboBox1.TextEditStyle = TextEditStyles.HideTextEditor;

            #region Add Editions to repositoryComboBox

            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.EditionList.ListItems)
            {
                // Only owned items are offered and remembered; items without ownership never reach
                // the combobox.
                if (lli.IsBelravelOwned)
                {
                    // Each code is checked in its own branch, so each of the five variables keeps
                    // the last owned item carrying that code.
                    if (lli.ItemBelravelCode == 22) item1 = lli;
                    else if (lli.ItemBelravelCode == 23) item1b = lli;
                    else if (lli.ItemBelravelCode == 24) item1c = lli;
                    else if (lli.ItemBelravelCode == 25) item1d = lli;
                    else if (lli.ItemBelravelCode == 26) item1e = lli;
                    // The label is added whether or not the item has one of the five codes, so the
                    // dropdown lists every owned edition.
                    repositoryItemComboBox1.Items.Add(lli.Label);
                }
            }

            #endregion

            // The table is rebuilt only while it has no rows. When the user goes Back and returns,
            // the choices already made in the grid are kept rather than replaced by fresh guesses.
            if (_editionDataTable.Rows.Count == 0)
            {
                // A new table replaces the old one, so the columns are never added twice to the
                // same table.
                _editionDataTable = new DataTable("Controls");
                _editionDataTable.Columns.Add(new DataColumn("CustomMapping"));
                _editionDataTable.Columns.Add(new DataColumn("HBMapping"));

                if (_editionlist != null)
                {
                    // Counts the rows actually shown; values skipped by editionMapped do not add
                    // to it.
                    _displayedEditionsCount = 0;

                    for (int i = 0; i < _editionlist.Count; i++)
                    {
                        // editionMapped is true when the value matches the label of an owned
                        // edition item, ignoring case and spaces. Such values need no row.
                        if (!editionMapped(_editionlist[i] as string))
                        {
                            string str = _editionlist[i] as string;
                            // The five checks run in order, and the first one that matches decides
                            // the guess. Each check strips spaces and dots and ignores case, so
                            // "First Ed." and "firsted" compare equal.
                            if (matchesFirstEdition(str))
                            {
                                string[] row1 = { str, item1.Label };
                                _editionDataTable.Rows.Add(row1);
                                _displayedEditionsCount++;
                            } else if (matchesSecondEdition(str))
                            {
                                string[] row1 = { str, item1b.Label };
                                _editionDataTable.Rows.Add(row1);
                                _displayedEditionsCount++;
                            }
                            else if (matchesThirdEdition(str))
                            {
                                string[] row1 = { str, item1c.Label };
                                _editionDataTable.Rows.Add(row1);
                                _displayedEditionsCount++;
                            } else if (matchesFourthEdition(str))
                            {
                                string[] row1 = { str, item1d.Label };
                                _editionDataTable.Rows.Add(row1);
                                _displayedEditionsCount++;
                            }
                            else if (matchesFifthEdition(str))
                            {
                                string[] row1 = { str, item1e.Label };
                                _editionDataTable.Rows.Add(row1);
                                _displayedEditionsCount++;
                            }
                            else
                            {
                                // No guess fits, so the row holds the placeholder text.
                                // BeforeMoveNext reads that text as "not mapped".
                                string[] row1 = { str, Localization.ImportWizard_formatList_Text };
                                _editionDataTable.Rows.Add(row1);
                                _displayedEditionsCount++;
                            }
                        }
                    }

                }
            }

            // Binding before the column setup below matters, because the grid view creates the
            // named columns from the table's columns.
            editionMapGrid.DataSource = _editionDataTable;

            gridView15.Columns["CustomMapping"].Caption = Localization.ImportWizard_mapping_FileEdition;
            gridView15.Columns["HBMapping"].Caption = Localization.ImportWizard_mapping_HBEdition;
            // The file value is read-only; only the HB column can be edited.
            gridView15.Columns["CustomMapping"].OptionsColumn.AllowEdit = false;
            gridView15.Columns["HBMapping"].ColumnEdit = repositoryItemComboBox1;
        }

        /// <summary>
        /// Turns the edition grid into _editionMappings and chooses the page that follows. Rows
        /// still showing the placeholder are stored with a null value.
        /// </summary>
        private void mapEditionPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            // A new Hashtable on each call, so moving Back and Next again does not carry over
            // stale entries.
            _editionMappings = new Hashtable();

            if (_editionlist != null)
            {
                for (int i = 0; i < _editionDataTable.Rows.Count; i++)
                {
                    object[] items = (object[])_editionDataTable.Rows[i].ItemArray;

                    // A row counts as mapped when its HB cell holds anything other than the
                    // placeholder text. One such row is enough to set _editionOptionsExist.
                    if (items[1].ToString().Equals(Localization.ImportWizard_formatList_Text) == false)
                    {
                        _editionOptionsExist = true;
                        string key = items[0] as string;
                        string value = items[1] as string;

                        // Hashtable.Add throws on a duplicate key, so two rows with the same file
                        // value would stop this step.
                        _editionMappings.Add(key, value);

                        // Builds the summary shown for edition options, e.g. a row "1st" mapped to
                        // "First Edition" appends "1st->First Edition; ".
                        _editionOptionsRow[1] += key + "->" + value + "; ";
                    }
                    else
                    {
                        string key = items[0] as string;
                        // A null value keeps the file value as a key while marking it as having no
                        // HB mapping.
                        _editionMappings.Add(key, null);
                    }
                }
            }

            // Default order is editions, printings, signatures, confirmation. The checks below
            // skip a page when its list is null or empty or when its all-mapped flag is set.
            mapEditionPage.NextPage = mapPrintingPage;

            if (_printinglist == null || _printinglist.Count == 0 || _allPrintingsMapped)
            {
                mapEditionPage.NextPage = mapSignaturePage;
                // PreviousPage is set too, so Back from the page reached by skipping returns here
                // rather than to the skipped page.
                mapSignaturePage.PreviousPage = mapEditionPage;

                if (_signedlist == null || _signedlist.Count == 0 || _allSignaturesMapped)
                {
                    mapEditionPage.NextPage = optionConfirmationPage;
                    optionConfirmationPage.PreviousPage = mapEditionPage;
                }
            }
        }

        /// <summary>
        /// Builds the printing mapping grid the same way as the edition page. The guess comes from
        /// printingMapped through _printingMapItem instead of fixed match lists.
        /// </summary>
        private void mapPrintingPage_BeforeDisplay(object sender, EventArgs e)
        {
            _printinglist = _setup.getPrintingsFromFile();

            // Built once, as with editions, so the user's grid choices survive a return to this
            // page.
            if (_printingDataTable.Rows.Count == 0)
            {
                _printingDataTable = new DataTable("Controls");
                _printingDataTable.Columns.Add(new DataColumn("CustomMapping"));
                _printingDataTable.Columns.Add(new DataColumn("HBMapping"));

                if (_printinglist != null)
                {
                    _displayedPrintingsCount = 0;

                    for (int i = 0; i < _printinglist.Count; i++)
                    {
                        // Reset before each value, so an item recorded for an earlier value cannot
                        // be used as the guess for this one.
                        _printingMapItem = null;

                        // Passing true lets printingMapped record a candidate item in
                        // _printingMapItem while it scans the printing list.
                        if (!printingMapped(_printinglist[i] as string, true))
                        {
                            if (_printingMapItem != null)
                            {
                                string[] row = { _printinglist[i] as string, _printingMapItem.Label };
                                _printingDataTable.Rows.Add(row);
                                _displayedPrintingsCount++;
                            }
                            else
                            {
                                string[] row = { _printinglist[i] as string, Localization.ImportWizard_formatList_Text };
                                _printingDataTable.Rows.Add(row);
                                _displayedPrintingsCount++;
                            }
                        }
                    }
                }

            }

            // Here the binding happens before the combobox exists; the column editor is only
            // attached at the end of the method.
            printingMapGrid.DataSource = _printingDataTable;

            DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;

            repositoryItemComboBox2 = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
                printingMapGrid.RepositoryItems.Add("ComboBoxEdit");
            repositoryItemComboBox2.TextEditStyle = TextEditStyles.HideTextEditor;

            #region Add Printings to repositoryComboBox

            // Only owned printing items are offered, with no code-based guesses as on the edition
            // page.
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.PrintingList.ListItems)
            {
                if (lli.IsBelravelOwned)
                {
                    repositoryItemComboBox2.Items.Add(lli.Label);
                }
            }

            #endregion

            gridView16.Columns["CustomMapping"].Caption = Localization.ImportWizard_mapping_FilePrinting;
            gridView16.Columns["HBMapping"].Caption = Localization.ImportWizard_mapping_HBPrinting;
            gridView16.Columns["CustomMapping"].OptionsColumn.AllowEdit = false;
            gridView16.Columns["HBMapping"].ColumnEdit = repositoryItemComboBox2;
        }

        /// <summary>
        /// Same conversion as the edition page, writing into _printingMappings,
        /// _printingOptionsExist and _printingOptionsRow.
        /// </summary>
        private void mapPrintingPage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            _printingMappings = new Hashtable();

            if (_printinglist != null)
            {
                for (int i = 0; i < _printingDataTable.Rows.Count; i++)
                {
                    object[] items = (object[])_printingDataTable.Rows[i].ItemArray;

                    if (items[1].ToString().Equals(Localization.ImportWizard_formatList_Text) == false)
                    {
                        _printingOptionsExist = true;
                        string key = items[0] as string;
                        string value = items[1] as string;

                        // A duplicate file value makes Hashtable.Add throw here too.
                        _printingMappings.Add(key, value);

                        _printingOptionsRow[1] += key + "->" + value + "; ";
                    }
                    else
                    {
                        string key = items[0] as string;
                        _printingMappings.Add(key, null);
                    }
                }
            }

            // Goes to the signature page unless there are no signature values or all of them are
            // already mapped, in which case confirmation comes next.
            mapPrintingPage.NextPage = mapSignaturePage;

            if (_signedlist == null || _signedlist.Count == 0 || _allSignaturesMapped)
            {
                mapPrintingPage.NextPage = optionConfirmationPage;
                optionConfirmationPage.PreviousPage = mapPrintingPage;
            }
        }

        /// <summary>
        /// Builds the signature mapping grid. It follows the same once-only table building and
        /// guessing pattern as the printing page, using signatureMapped and _signatureMapItem.
        /// </summary>
        private void mapSignaturePage_BeforeDisplay(object sender, EventArgs e)
        {
            _signedlist = _setup.getSignaturesFromFile();

            if (_signatureDataTable.Rows.Count == 0)
            {
                _signatureDataTable = new DataTable("Controls");
                _signatureDataTable.Columns.Add(new DataColumn("CustomMapping"));
                _signatureDataTable.Columns.Add(new DataColumn("HBMapping"));

                if (_signedlist != null)
                {
                    _displayedSignaturesCount = 0;

                    for (int i = 0; i < _signedlist.Count; i++)
                    {
                        // Cleared per value for the same reason as _printingMapItem.
                        _signatureMapItem = null;

                        if (!signatureMapped(_signedlist[i] as string, true))
                        {
                            if (_signatureMapItem != null)
                            {
                                string[] row = { _signedlist[i] as string, _signatureMapItem.Label };
                                _signatureDataTable.Rows.Add(row);
                                _displayedSignaturesCount++;
                            }
                            else
                            {
                                string[] row = { _signedlist[i] as string, Localization.ImportWizard_formatList_Text };
                                _signatureDataTable.Rows.Add(row);
                                _displayedSignaturesCount++;
                            }
                        }
                    }
                }

            }

            signatureMapGrid.DataSource = _signatureDataTable;

            DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;

            repositoryItemComboBox3 = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
                signatureMapGrid.RepositoryItems.Add("ComboBoxEdit");
            repositoryItemComboBox3.TextEditStyle = TextEditStyles.HideTextEditor;

            #region Add Signatures to repositoryComboBox

            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.SignatureList.ListItems)
            {
                // Signatures are stricter than the other lists: an item must be owned, active and
                // a leaf to be offered.
                if (lli.IsBelravelOwned && lli.IsBelravelActive && lli.IsLeaf)
                {
                    repositoryItemComboBox3.Items.Add(lli.Label);
                }
            }

            #endregion


            gridView17.Columns["CustomMapping"].Caption = Localization.ImportWizard_mapping_FileSignature;
            gridView17.Columns["HBMapping"].Caption = Localization.ImportWizard_mapping_HBSignature;
            gridView17.Columns["CustomMapping"].OptionsColumn.AllowEdit = false;
            gridView17.Columns["HBMapping"].ColumnEdit = repositoryItemComboBox3;
        }

        /// <summary>
        /// Fills _signatureMappings like the other pages. This is the last mapping page, so it
        /// changes no navigation.
        /// </summary>
        private void mapSignaturePage_BeforeMoveNext(object sender, CancelEventArgs e)
        {
            _signatureMappings = new Hashtable();

            if (_signedlist != null)
            {
                for (int i = 0; i < _signatureDataTable.Rows.Count; i++)
                {
                    object[] items = (object[])_signatureDataTable.Rows[i].ItemArray;

                    // Placeholder rows become null values; any other label marks signature options
                    // as present and is appended to the summary row.
                    if (items[1].ToString().Equals(Localization.ImportWizard_formatList_Text) == false)
                    {
                        _signatureOptionsExist = true;
                        string key = items[0] as string;
                        string value = items[1] as string;

                        _signatureMappings.Add(key, value);

                        _signatureOptionsRow[1] += key + "->" + value + "; ";
                    }
                    else
                    {
                        string key = items[0] as string;
                        _signatureMappings.Add(key, null);
                    }
                }
            }
        }
        #endregion

        #region Progress Bar Events
        /// <summary>
        /// Forwards a read status to the file-reading worker. ReportProgress raises the worker's
        /// ProgressChanged event, where the UI can update the bar. Calls made while no worker
        /// exists are dropped.
        /// </summary>
        private void UpdateReadProgressBar(object sender, int status)
        {
            if (_readFileWorker != null) _readFileWorker.ReportProgress(status);
        }

        /// <summary>
        /// Same forwarding for the worker that reads the HB file.
        /// </summary>
        private void UpdateHBReadProgressBar(object sender, int status)
        {
            if (_readHB2FileWorker != null) _readHB2FileWorker.ReportProgress(status);
        }
        #endregion

        #region Wizard Evenets
        /// <summary>
        /// Keeps the form's import type and _setup in step with the radio group and routes the
        /// first page to the matching next page.
        /// </summary>
        private void OnImportFileTypeRadioChanged(object sender, EventArgs e)
        {
            // EditValue is cast straight to ImportType, so the radio group's item values must be
            // ImportType values.
            HomeBase.ConversionEngine.ImportType importType =
                (HomeBase.ConversionEngine.ImportType)importFileTypeRadioGroup.EditValue;

            _importType = importType;
            _setup.TypeOfImport = importType;

            // HomeBase23 goes to the HB file location page; Listings and Wants share the file
            // picking page. Any other value leaves NextPage as it was.
            switch (_importType)
            {
                case HomeBase.ConversionEngine.ImportType.HomeBase23:
                    introductionPage1.NextPage = HBFileLocationPage;
                    break;

                case HomeBase.ConversionEngine.ImportType.Listings:
                case HomeBase.ConversionEngine.ImportType.Wants:
                    introductionPage1.NextPage = filetoImportPage;
                    break;
            }
        }
        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Scans owned binding items for one whose label matches the value, ignoring case and
        /// spaces. It returns true at the first match that has a mapping or is owned. With
        /// setAutoMap it records the matched item in _bindingMapItem for the caller to use as a
        /// guess.
        /// </summary>
        private bool bindingMapped(string binding, bool setAutoMap)
        {
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.BindingList.ListItems)
            {
                if (IsLookupItemEqual(lli, binding))
                {
                    if (IsItemMappedOrBelravelOwned(lli))
                    {
                        return true;
                    }

                    if (setAutoMap)
                    {
                        log.DebugFormat("Can Auto-Map {0}", binding);

                        _bindingMapItem = lli;

                        log.DebugFormat("{0} is mapped to {1}", binding, _bindingMapItem.Label);
                    }
                }
            }

            // Reached when no list item matched, which means the value still needs a row in the
            // grid.
            return false;
        }

        /// <summary>
        /// Same scan as bindingMapped over the book condition list, recording into
        /// _bookConditionMapItem.
        /// </summary>
        private bool bookConditionMapped(string condition, bool setAutoMap)
        {
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.BookConditionList.ListItems)
            {
                if (IsLookupItemEqual(lli, condition))
                {
                    if (IsItemMappedOrBelravelOwned(lli))
                    {
                        return true;
                    }

                    if (setAutoMap)
                    {
                        log.DebugFormat("Can Auto-Map {0}", condition);

                        _bookConditionMapItem = lli;

                        log.DebugFormat("{0} is mapped to {1}", condition, _bookConditionMapItem.Label);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan over the jacket condition list, recording into _jacketConditionMapItem.
        /// </summary>
        private bool jacketConditionMapped(string condition, bool setAutoMap)
        {
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.JacketConditionList.ListItems)
            {
                if (IsLookupItemEqual(lli, condition))
                {
                    if (IsItemMappedOrBelravelOwned(lli))
                    {
                        return true;
                    }

                    if (setAutoMap)
                    {
                        log.DebugFormat("Can Auto-Map {0}", condition);

                        _jacketConditionMapItem = lli;

                        log.DebugFormat("{0} is mapped to {1}", condition, _jacketConditionMapItem.Label);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Edition variant with no auto-map argument. The edition page makes its guesses with the
        /// fixed match lists instead.
        /// </summary>
        private bool editionMapped(string edition)
        {
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.EditionList.ListItems)
            {
                if (IsLookupItemEqual(lli, edition))
                {
                    if (IsItemMappedOrBelravelOwned(lli))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan over the printing list; mapPrintingPage_BeforeDisplay calls it with setAutoMap
        /// true after clearing _printingMapItem.
        /// </summary>
        private bool printingMapped(string printing, bool setAutoMap)
        {
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.PrintingList.ListItems)
            {
                if (IsLookupItemEqual(lli, printing))
                {
                    if (IsItemMappedOrBelravelOwned(lli))
                    {
                        return true;
                    }

                    if (setAutoMap)
                    {
                        log.DebugFormat("Can Auto-Map {0}", printing);

                        _printingMapItem = lli;

                        log.DebugFormat("{0} is mapped to {1}", printing, _printingMapItem.Label);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan over the signature list, used by the signature page with _signatureMapItem.
        /// </summary>
        private bool signatureMapped(string signature, bool setAutoMap)
        {
            foreach (HomeBase.DataModel.Xpo.LookupListItem lli in HomeBaseApp.Model.Lists.SignatureList.ListItems)
            {
                if (IsLookupItemEqual(lli, signature))
                {
                    if (IsItemMappedOrBelravelOwned(lli))
                    {
                        return true;
                    }

                    if (setAutoMap)
                    {
                        log.DebugFormat("Can Auto-Map {0}", signature);

                        _signatureMapItem = lli;

                        log.DebugFormat("{0} is mapped to {1}", signature, _signatureMapItem.Label);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The five matchesXEdition helpers each check the value against their own string list
        /// through MatchesFromList.
        /// </summary>
        private static bool matchesFirstEdition(string editionStr)
        {
            return MatchesFromList(firstEdStrings, editionStr);
        }

        private static bool matchesSecondEdition(string editionStr)
        {
            return MatchesFromList(secondEdStrings, editionStr);
        }

        private static bool matchesThirdEdition(string editionStr)
        {
            return MatchesFromList(thirdEdStrings, editionStr);
        }

        private static bool matchesFourthEdition(string editionStr)
        {
            return MatchesFromList(fourthEdStrings, editionStr);
        }

        private static bool matchesFifthEdition(string editionStr)
        {
            return MatchesFromList(fifthEdStrings, editionStr);
        }

        /// <summary>
        /// True when any entry equals the value once both have spaces and dots removed, ignoring
        /// case. For example, "2nd. Ed" and "2nd ed" both become "2ndEd" and "2nded" and compare
        /// equal. An empty list gives false.
        /// </summary>
        private static bool MatchesFromList(IEnumerable<string> listToCheck, string valueToLookFor)
        {
            foreach (string str in listToCheck)
            {
                string toCheck = str.Replace(" ", "").Replace(".", "");
                // Computed inside the loop, so the value is normalised again for each entry; the
                // result is the same every time.
                string valueToCheck = valueToLookFor.Replace(" ", "").Replace(".", "");

                if (StringEval.IsEqualNoCase(toCheck, valueToCheck))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Strips only spaces, not dots, before the case-insensitive compare. It also requires the
        /// item to be owned, so an unowned item with the same label never counts as equal.
        /// </summary>
        private static bool IsLookupItemEqual(HomeBase.DataModel.Xpo.LookupListItem lookupItem, string lookupCode)
        {
            return StringEval.IsEqualNoCase(lookupItem.Label.Replace(" ", ""),
                                            lookupCode.Replace(" ", "")) && lookupItem.IsBelravelOwned;

        }

        /// <summary>
        /// An item counts as settled when it already has a Mapping or when it is owned; either one
        /// alone returns true.
        /// </summary>
        private static bool IsItemMappedOrBelravelOwned(HomeBase.DataModel.Xpo.LookupListItem lookupItem)
        {
            if (lookupItem.Mapping != null)
            {
                return true;
            }
            if (lookupItem.IsBelravelOwned)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region FileFormat Page
        /// <summary>
        /// Keeps the format page consistent with the two radio buttons. The list is only usable for
        /// a known format, and Next is only allowed once a format can be determined.
        /// </summary>
        private void OnFileFormatCheckedChanged(object sender, EventArgs e)
        {
            formatList.Enabled = knownFormatButton.Checked;

            if (knownFormatButton.Checked)
            {
                // Selects the first known format when nothing is selected yet, so switching to
                // known format does not leave Next disabled while formats exist.
                if (formatList.SelectedItem == null && formatList.Items.Count > 0)
                {
                    formatList.SelectedIndex = 0;
                }

                formattoImportPage.AllowMoveNext = (formatList.SelectedItem != null);

                // With an empty format list the item is null and Next stays disabled, but
                // setFormatString is still called.
                setFormatString(formatList.SelectedItem as ImportFormatItem);
            }
            else if (customFormatButton.Checked)
            {
                formattoImportPage.AllowMoveNext = true;
                // A custom format has no list entry, so a Custom item is built here and Next is
                // always allowed.
                setFormatString(new ImportFormatItem("Custom", "Custom", ImportFileType.Custom));
            }
        }

        /// <summary>
        /// Shows the stored delimiter by checking the matching radio button. A tab is stored as the
        /// token "[TAB]" rather than a tab character. If _delimiter matches none of the four, all
        /// of them end up unchecked.
        /// </summary>
        private void OnBeforeCustomFormatPage2Display(object sender, EventArgs e)
        {
            this.tabDelimButton.Checked = StringEval.IsEqual(_delimiter, "[TAB]");
            this.commaDelimButton.Checked = StringEval.IsEqual(_delimiter, ",");
            this.tildeDelimButton.Checked = StringEval.IsEqual(_delimiter, "~");
            this.pipeDelimButton.Checked = StringEval.IsEqual(_delimiter, "|");
        }
        #endregion

        #region Wizard Boilerplate Code
        /// <summary>
        /// Standard form dispose. The components container is disposed only on an explicit Dispose,
        /// not during finalization, and the base class then releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
