/*
 * Hosts an invoice results grid and its filter control in a tab panel that the main window drives
 * through IMetaTabPanel. The constructor only builds the layout and sets the localized group
 * titles. Initialize must run before any filter-related call, because it switches the grid to the
 * invoice view, creates the filter helper, restores the saved grid state and subscribes to events.
 * After that, toolbar, layout and report commands are forwarded to the grid, and the grid's
 * selection count decides which commands are enabled. Each change in the applied filters retitles
 * the results group.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using HomeBase.ResourceFiles;
using HomeBase.UI.Filter;
using HomeBase.UI.MetaModel;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Reports;
using HomeBase.Events;
using HomeBase.Utilities;
 
namespace HomeBase.UI.Invoices
{
    public partial class InvoicesTabPanel : DevExpress.XtraEditors.XtraUserControl, IMetaTabPanel
    {
        /// <summary>
        /// Stays null until Initialize creates it, so OnAppliedFiltersChanged and
        /// ClearCustomFilterKeys depend on Initialize having run.
        /// </summary>
        private FilterHelper filterHelper;

        public InvoicesTabPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            InitializeLocalizedText();

            resultsGridLayoutGroup.Text = DisplayMessages.Invoices_AllInvoices;
        }

        #region Initialization Methods


        private void InitializeLocalizedText()
        {
            clientsFilterLayoutGroup.Text = UserInterface.ResultsFilter_FilterSearchConditions;
            resultsGridLayoutGroup.Text = DisplayMessages.Invoices_AllInvoices;
        }

        /// <summary>
        /// Order matters here: the grid is switched from the designer's Customer view to Invoice
        /// before the filter helper is bound to it and before the saved user state is restored onto
        /// it.
        /// </summary>
        public void Initialize()
        {
            resultsGrid1.InitializeGrid(ResultsGrid.ViewableTypes.Invoice);
            filterHelper = new InvoicesFilterHelper(resultsGrid1, invoicesFilterControl);
            resultsGrid1.RestoreUserState();

            //event subscriptions 
            filterHelper.AppliedFiltersChangedEvent
                += new AppliedFiltersChangedHandler(OnAppliedFiltersChanged);
            // Selection changes go straight to the main application window, which can then
            // re-query this panel's CanEdit, CanDelete and similar methods.
            resultsGrid1.GridSelectionChangedEvent
                += new GridSelectionChangedEventHandler(
                    HomeBaseApp.MainApplicationWindow.OnGridSelectionChangedEvent);

        }

        #endregion


        #region IMetaTabPanel Members

        #region Database Population Methods

        /// <summary>
        /// Builds the results group title from the base invoices title. When the helper reports a
        /// non-empty filter, both are passed to the ResultsGrid_Filtered format string, the base
        /// title as argument 0 and the filter text as argument 1.
        /// </summary>
        private void OnAppliedFiltersChanged()
        {
            string groupName = DisplayMessages.Invoices_AllInvoices;
            string applyFilter = filterHelper.GetAppliedFilter();

            if (StringEval.HasValue(applyFilter))
                groupName = string.Format(
                    UserInterface.ResultsGrid_Filtered, groupName, applyFilter);

            resultsGridLayoutGroup.Text = groupName;
        }


        public void ClearCustomFilterKeys()
        {
            filterHelper.ClearCustomFilterKeys();
        }

        #endregion


        #region Grouping and Default Layout Methods

        /// <summary>
        /// Paired with ResumeGridBinding, which calls EndDataUpdate, so grid refreshes can be held
        /// back while data changes in bulk.
        /// </summary>
        public void SuspendGridBinding()
        {
            resultsGrid1.BeginDataUpdate();
        }

        public void ResumeGridBinding()
        {
            resultsGrid1.EndDataUpdate();
        }

        #endregion


        #region New Layout Command Methods

        public DialogResult AddNewItemClicked()
        {
            return resultsGrid1.CmdForwardNewItem();
        }

        public DialogResult AddNewItemFromCopy(XPObject objectToCopy)
        {
            return resultsGrid1.CmdForwardNewItemFromCopy(objectToCopy);
        }

        public void SaveUserState()
        {
            resultsGrid1.SaveUserState();
        }

        public void RestoreDefaultGridLayout()
        {
            resultsGrid1.RestoreDefaultGridLayout();
        }

        #endregion


        #region Toolbar Command Methods

        public void EditItemClicked()
        {
            resultsGrid1.CmdForwardEditItem();
        }

        public void DeleteItemClicked()
        {
            resultsGrid1.CmdForwardDeleteItem();
        }

        public void CloneItemClicked()
        {
            resultsGrid1.CmdForwardCloneItem();
        }

        public int GetSelectedItemsCount()
        {
            return resultsGrid1.GetCurrentlySelectedItemCount();
        }

        /// <summary>
        /// Enabled only when exactly one row is selected; two or more selected rows, or none,
        /// return false.
        /// </summary>
        public bool CanEdit()
        {
            return (resultsGrid1.GetCurrentlySelectedItemCount() == 1);
        }

        /// <summary>
        /// Enabled when one or more rows are selected, so a multi-row delete is allowed.
        /// </summary>
        public bool CanDelete()
        {
            return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
        }

        public bool CanClone()
        {
            return (resultsGrid1.GetCurrentlySelectedItemCount() == 1);
        }

        public bool CanLaunchSpecialEditor()
        {
            return false;
        }

        public string GetRecordType()
        {
            return UserInterface.General_Invoice;
        }

        #endregion


        #region Report Methods

        /// <summary>
        /// Builds the report from the current selection. Each selected object is cast with as, so
        /// any object that is not an Invoice enters the list as null.
        /// </summary>
        public void PrintRecordsClicked()
        {
            List<Invoice> invoices = new List<Invoice>();
            List<XPObject> xpos = resultsGrid1.GetCurrentlySelectedItems();

            foreach (XPObject xpo in xpos)
                invoices.Add(xpo as Invoice);

            InvoiceReport report = new InvoiceReport();
            report.InitializeReport(invoices);
            report.ShowPreviewDialog();
        }

        /// <summary>
        /// Queries the model with the grid's current filter criteria, so the result follows the
        /// applied filter and not the rows that are selected.
        /// </summary>
        public XPCollection<Invoice> GetFilteredInvoices()
        {
            return HomeBaseApp.Model.Invoices.GetFilteredList(
                resultsGrid1.GetFilterCriteria());
        }

        public bool CanPrint()
        {
            return resultsGrid1.GetCurrentlySelectedItemCount() > 0;
        }
        #endregion

      #endregion

    
    }
}
