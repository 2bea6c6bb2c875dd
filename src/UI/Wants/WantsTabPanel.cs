/*
 * Hosts the wants tab: a filter control above a results grid, implementing IMetaTabPanel so the
 * main window can drive it. Most commands and status queries are forwarded to resultsGrid1, whose
 * selected-item count decides which commands are enabled. Initialize must be called once after
 * construction. It sets the grid's view type, creates the WantsFilterHelper that links the grid
 * and the filter control, restores saved grid state and wires events. When the applied filter
 * changes, the helper's event rewrites the grid group's caption to show the criteria.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.Xpo;
using HomeBase.Events;
using HomeBase.UI.Filter;
using HomeBase.UI.MetaModel;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Reports;
using HomeBase.Utilities;  // must be last to avoid conflict on "File"

namespace HomeBase.UI.Wants
{
    //====================================================================================================
    public partial class WantsTabPanel : DevExpress.XtraEditors.XtraUserControl, IMetaTabPanel
    {
        /// <summary>
        /// Null until Initialize runs, so ClearCustomFilterKeys and OnAppliedFiltersChanged depend
        /// on Initialize having been called first.
        /// </summary>
        private FilterHelper filterHelper;

        //================================================================================================
        public WantsTabPanel()
        {
            InitializeComponent();

            // Starts with the unfiltered caption, the same base text that OnAppliedFiltersChanged
            // builds on.
            this.resultsGridLayoutGroup.Text = ResourceFiles.UserInterface.Wants_AllWants;
        }


        //================================================================================================
        public void Initialize()
        {
            // this needs to be before RestoreUserState 
            this.resultsGrid1.InitializeGrid(ResultsGrid.ViewableTypes.Want);
            // Created after the grid knows its view type and before saved user state is restored.
            this.filterHelper = new WantsFilterHelper(resultsGrid1, wantsFilterControl);
            this.resultsGrid1.RestoreUserState();

            // Subscribed after RestoreUserState, so a filter change raised while state is being
            // restored would not reach OnAppliedFiltersChanged.
            this.filterHelper.AppliedFiltersChangedEvent += new AppliedFiltersChangedHandler(OnAppliedFiltersChanged);

            // Selection changes go directly to the main window's handler, so
            // HomeBaseApp.MainApplicationWindow must already exist when Initialize runs.
            this.resultsGrid1.GridSelectionChangedEvent += new GridSelectionChangedEventHandler(HomeBaseApp.MainApplicationWindow.OnGridSelectionChangedEvent);
        }

        //================================================================================================
        public void ClearCustomFilterKeys()
        {
            this.filterHelper.ClearCustomFilterKeys();
        }

        //================================================================================================
        public void SuspendGridBinding()
        {
            // Must be paired with ResumeGridBinding, which calls EndDataUpdate; until then the
            // grid holds back its updates for data changes.
            this.resultsGrid1.BeginDataUpdate();
        }

        //================================================================================================
        public void ResumeGridBinding()
        {
            this.resultsGrid1.EndDataUpdate();
        }

        //================================================================================================
        public DialogResult AddNewItemClicked()
        {
            return resultsGrid1.CmdForwardNewItem();
        }

        //================================================================================================
        public void EditItemClicked()
        {
            resultsGrid1.CmdForwardEditItem();
        }

        //================================================================================================
        public void DeleteItemClicked()
        {
            resultsGrid1.CmdForwardDeleteItem();
        }

        //================================================================================================
        public void SaveUserState()
        {
            this.resultsGrid1.SaveUserState();
        }

        //================================================================================================
        public DialogResult AddNewItemFromCopy(XPObject objectToCopy)
        {
            return resultsGrid1.CmdForwardNewItemFromCopy(objectToCopy);
        }

        //================================================================================================
        public void RestoreDefaultGridLayout()
        {
            resultsGrid1.RestoreDefaultGridLayout();
        }

        //================================================================================================
        public void CloneItemClicked()
        {
            resultsGrid1.CmdForwardCloneItem();
        }

        
        //================================================================================================
        public int GetSelectedItemsCount()
        {
            // The same count that the command status checks below test.
            return this.resultsGrid1.GetCurrentlySelectedItemCount();
        }



        #region Command Status
        //================================================================================================
        public bool CanEdit()
        {
            // Editing needs at least one selected row; CanDelete and CanPrint use the same test.
            return resultsGrid1.GetCurrentlySelectedItemCount() > 0;
        }

        //================================================================================================
        public bool CanDelete()
        {
            return resultsGrid1.GetCurrentlySelectedItemCount() > 0;
        }

        //================================================================================================
        public bool CanClone()
        {
            // Cloning needs exactly one selected row, so zero rows or several rows disable it.
            return resultsGrid1.GetCurrentlySelectedItemCount() == 1;
        }

        //================================================================================================
        public bool CanLaunchSpecialEditor()
        {
            // This tab never offers a special editor.
            return false;
        }

        //================================================================================================
        public bool CanPrint()
        {
            return resultsGrid1.GetCurrentlySelectedItemCount() > 0;
        }
        #endregion Command Status


        //================================================================================================
        public string GetRecordType()
        {
            return ResourceFiles.UserInterface.General_Want;
        }

        //================================================================================================
        public void PrintRecordsClicked()
        {

            // Only the currently selected rows are printed, all passed to a single report preview.
            List<XPObject> rowList = this.resultsGrid1.GetCurrentlySelectedItems();
            WantEditScreenReport report;
            report = new WantEditScreenReport();
            report.InitializeReport(rowList);
            report.ShowPreviewDialog();
        }


        //================================================================================================
        private void OnAppliedFiltersChanged()
        {
            // Builds the grid group caption. With no applied filter it is the plain all-wants
            // text; otherwise that text and the filter string are passed to the
            // ResultsGrid_Filtered format string as arguments 0 and 1.
            string textSuffix = ResourceFiles.UserInterface.Wants_AllWants;
            string filterByCriteria = this.filterHelper.GetAppliedFilter();
            if (StringEval.HasValue(filterByCriteria))
            {
                textSuffix = String.Format(ResourceFiles.UserInterface.ResultsGrid_Filtered, textSuffix, filterByCriteria);
            }

            this.resultsGridLayoutGroup.Text = textSuffix;
        }

        //================================================================================================
        public XPCollection<Want> GetFilteredWants()
        {
            // Asks the model for the wants that match the grid's current filter criteria, rather
            // than for the rows the grid shows or has selected.
            return HomeBaseApp.Model.Wants.GetFilteredList(this.resultsGrid1.GetFilterCriteria());
        }
    }
}
