/*
 * Hosts the client list tab: a filter panel stacked above a results grid of Customer records, with
 * the grid's group caption tracking the active filter. After construction, Initialize must run
 * before any member that uses filterHelper. Initialize builds the grid, creates the
 * ClientsFilterHelper that links the grid and the filter control, restores saved grid state, and
 * wires the filter-changed and grid-selection events. Most public members forward toolbar commands
 * to the grid, and the Can... members derive command availability from the current selection
 * count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

using HomeBase.DataModel.Xpo;
using HomeBase.UI.Filter;
using HomeBase.UI.MetaModel;

namespace HomeBase.UI.Clients
{
	public class ClientsTabPanel : DevExpress.XtraEditors.XtraUserControl, HomeBase.UI.MetaModel.IMetaTabPanel
	{
		/// <summary>
		/// Null until Initialize runs, so ClearCustomFilterKeys and OnAppliedFiltersChanged only
		/// work after Initialize has been called.
		/// </summary>
		private HomeBase.UI.Filter.FilterHelper filterHelper;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private HomeBase.UI.MetaModel.ResultsGrid resultsGrid1;
		private ClientsFilterControl clientsFilterControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlGroup resultsGridLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem resultsGridLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup clientsFilterLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem clientsFilterLayoutControl;
		private System.ComponentModel.IContainer components = null;

		#region Initialization

		public ClientsTabPanel()
		{
			InitializeComponent();
			// Set after InitializeComponent so this caption replaces whatever ApplyResources
			// assigned to the group.
			this.resultsGridLayoutGroup.Text = HomeBase.ResourceFiles.UserInterface.Clients_AllClients;
		}

		public void Initialize()
		{
			resultsGrid1.InitializeGrid(HomeBase.UI.MetaModel.ResultsGrid.ViewableTypes.Customer);
			filterHelper = new ClientsFilterHelper(this.resultsGrid1, this.clientsFilterControl);
			// Runs before the handlers below are attached, so restoring the saved state cannot
			// call this panel's OnAppliedFiltersChanged.
			resultsGrid1.RestoreUserState();

			filterHelper.AppliedFiltersChangedEvent += new HomeBase.UI.Filter.AppliedFiltersChangedHandler(this.OnAppliedFiltersChanged);
			resultsGrid1.GridSelectionChangedEvent += new HomeBase.Events.GridSelectionChangedEventHandler(HomeBaseApp.MainApplicationWindow.OnGridSelectionChangedEvent);
		}
		#endregion

		#region Events
		/// <summary>
		/// Event handler for when the client filter values are changed. 
		/// </summary>
		private void OnAppliedFiltersChanged()
		{			
			// The caption is rebuilt from the base title each time, so clearing the filter brings
			// back the plain title. With a non-empty filter, the ResultsGrid_Filtered format
			// receives the base title as {0} and the filter text as {1}.
			string resultsGridLayoutGroupText = HomeBase.ResourceFiles.UserInterface.Clients_AllClients;
			string appliedFilter = this.filterHelper.GetAppliedFilter();
			if(HomeBase.Utilities.StringEval.HasValue(appliedFilter))
			{
				resultsGridLayoutGroupText = string.Format(HomeBase.ResourceFiles.UserInterface.ResultsGrid_Filtered, resultsGridLayoutGroupText, appliedFilter);
			}
			this.resultsGridLayoutGroup.Text = resultsGridLayoutGroupText;
		}
		#endregion


		public void ClearCustomFilterKeys() 
		{ 
			filterHelper.ClearCustomFilterKeys();
		}

		public void SuspendGridBinding()
		{
			this.resultsGrid1.BeginDataUpdate();
		}

		public void ResumeGridBinding()
		{
			this.resultsGrid1.EndDataUpdate();
		}

        public DialogResult AddNewItemClicked()
        {
            return this.resultsGrid1.CmdForwardNewItem();
        }

		public DialogResult AddNewItemFromCopy(DevExpress.Xpo.XPObject objectToCopy)
		{
			return this.resultsGrid1.CmdForwardNewItemFromCopy(objectToCopy);
		}

		public void SaveUserState()
		{
			resultsGrid1.SaveUserState();
		}

        public void RestoreDefaultGridLayout()
        {
            resultsGrid1.RestoreDefaultGridLayout();
        }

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

		public bool CanEdit()
		{
			return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
		}

		public bool CanDelete()
		{
			return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
		}

		public bool CanClone()
		{
			// Cloning requires exactly one selected row. With two rows selected, edit, delete and
			// print stay enabled while clone is disabled.
			return (resultsGrid1.GetCurrentlySelectedItemCount() == 1);
		}

		public bool CanLaunchSpecialEditor()
		{
			return false;
		}

		public bool CanPrint()
		{
			return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
		}

		public string GetRecordType()
		{
			return HomeBase.ResourceFiles.UserInterface.General_Client;
		}

        public void PrintRecordsClicked()
        {
            // Builds a client report over the selected objects and shows it in a modal preview.
            // With nothing selected the report is still built, although CanPrint returns false
            // then.
            List<XPObject> currentlySelectedItems = resultsGrid1.GetCurrentlySelectedItems();
            HomeBase.UI.Reports.ClientEditScreenReport report = new HomeBase.UI.Reports.ClientEditScreenReport();
            report.InitializeReport(currentlySelectedItems);
            report.ShowPreviewDialog();
        }

        public XPCollection<Client> GetFilteredClients()
        {
            // Reuses the grid's current filter criteria as the where clause of a fresh query
            // through the model. The result follows the filter, not the rows the grid has loaded
            // or the current selection.
            DevExpress.Data.Filtering.CriteriaOperator whereClause = this.resultsGrid1.GetFilterCriteria();
            return HomeBaseApp.Model.Clients.GetFilteredList(whereClause);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The filter group sits at the top, and custom size constraints hold its item to a fixed
		/// 110-pixel height; a MaxSize width of 0 leaves the width free. The results group fills
		/// the space below, starting at y 134.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientsTabPanel));
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.resultsGridLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.clientsFilterLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.resultsGrid1 = new HomeBase.UI.MetaModel.ResultsGrid();
			this.clientsFilterControl = new ClientsFilterControl();
			this.resultsGridLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
			this.clientsFilterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutControl)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.AllowCustomizationMenu = false;
			this.mainLayoutControl.Controls.Add(this.resultsGrid1);
			this.mainLayoutControl.Controls.Add(this.clientsFilterControl);
			resources.ApplyResources(this.mainLayoutControl, "mainLayoutControl");
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutGroup;
			// 
			// mainLayoutGroup
			// 
			this.mainLayoutGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.mainLayoutGroup.AppearanceGroup.Options.UseFont = true;
			resources.ApplyResources(this.mainLayoutGroup, "mainLayoutGroup");
			this.mainLayoutGroup.GroupBordersVisible = false;
			this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.resultsGridLayoutGroup,
				this.clientsFilterLayoutGroup});
			this.mainLayoutGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutGroup.Name = "mainLayoutGroup";
			this.mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutGroup.Size = new System.Drawing.Size(1135, 866);
			this.mainLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutGroup.TextVisible = false;
			// 
			// resultsGridLayoutGroup
			// 
			resources.ApplyResources(this.resultsGridLayoutGroup, "resultsGridLayoutGroup");
			this.resultsGridLayoutGroup.ExpandButtonVisible = true;
			this.resultsGridLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.resultsGridLayoutControl});
			this.resultsGridLayoutGroup.Location = new System.Drawing.Point(0, 134);
			this.resultsGridLayoutGroup.Name = "resultsGridLayoutGroup";
			this.resultsGridLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.resultsGridLayoutGroup.Size = new System.Drawing.Size(1135, 732);
			this.resultsGridLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			// 
			// clientsFilterLayoutGroup
			// 
			resources.ApplyResources(this.clientsFilterLayoutGroup, "clientsFilterLayoutGroup");
			this.clientsFilterLayoutGroup.ExpandButtonVisible = true;
			this.clientsFilterLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.clientsFilterLayoutControl});
			this.clientsFilterLayoutGroup.Location = new System.Drawing.Point(0, 0);
			this.clientsFilterLayoutGroup.Name = "clientsFilterLayoutGroup";
			this.clientsFilterLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.clientsFilterLayoutGroup.Size = new System.Drawing.Size(1135, 134);
			this.clientsFilterLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.clientsFilterLayoutGroup.Text = HomeBase.ResourceFiles.UserInterface.ResultsFilter_FilterSearchConditions;
			// 
			// resultsGrid1
			// 
			resources.ApplyResources(this.resultsGrid1, "resultsGrid1");
			this.resultsGrid1.Name = "resultsGrid1";
			this.resultsGrid1.ViewType = HomeBase.UI.MetaModel.ResultsGrid.ViewableTypes.Customer;
			// 
			// clientsFilterControl
			// 
			resources.ApplyResources(this.clientsFilterControl, "clientsFilterControl");
			this.clientsFilterControl.Name = "clientsFilterControl";
			// 
			// resultsGridLayoutControl
			// 
			this.resultsGridLayoutControl.Control = this.resultsGrid1;
			resources.ApplyResources(this.resultsGridLayoutControl, "resultsGridLayoutControl");
			this.resultsGridLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.resultsGridLayoutControl.Name = "resultsGridLayoutControl";
			this.resultsGridLayoutControl.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			this.resultsGridLayoutControl.Size = new System.Drawing.Size(1129, 708);
			this.resultsGridLayoutControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.resultsGridLayoutControl.TextSize = new System.Drawing.Size(0, 0);
			this.resultsGridLayoutControl.TextToControlDistance = 0;
			this.resultsGridLayoutControl.TextVisible = false;
			// 
			// clientsFilterLayoutControl
			// 
			this.clientsFilterLayoutControl.Control = this.clientsFilterControl;
			resources.ApplyResources(this.clientsFilterLayoutControl, "clientsFilterLayoutControl");
			this.clientsFilterLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.clientsFilterLayoutControl.MaxSize = new System.Drawing.Size(0, 110);
			this.clientsFilterLayoutControl.MinSize = new System.Drawing.Size(111, 110);
			this.clientsFilterLayoutControl.Name = "clientsFilterLayoutControl";
			this.clientsFilterLayoutControl.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			this.clientsFilterLayoutControl.Size = new System.Drawing.Size(1129, 110);
			this.clientsFilterLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.clientsFilterLayoutControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.clientsFilterLayoutControl.TextSize = new System.Drawing.Size(0, 0);
			this.clientsFilterLayoutControl.TextToControlDistance = 0;
			this.clientsFilterLayoutControl.TextVisible = false;
			// 
			// ClientsTabPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Name = "ClientsTabPanel";
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutControl)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
