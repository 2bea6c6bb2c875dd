namespace HomeBase.UI.EditControls
{
    partial class LookupListFilterTreeControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeListItems = new DevExpress.XtraTreeList.TreeList();
            this.treeColumnLabel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColumnItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColumnOID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeListItems)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListItems
            // 
            this.treeListItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeColumnLabel,
            this.treeColumnItem,
            this.treeColumnOID});
            this.treeListItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListItems.Location = new System.Drawing.Point(0, 0);
            this.treeListItems.Name = "treeListItems";
            this.treeListItems.OptionsBehavior.AllowIncrementalSearch = true;
            this.treeListItems.OptionsBehavior.AutoPopulateColumns = false;
            this.treeListItems.OptionsBehavior.Editable = false;
            this.treeListItems.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.treeListItems.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeListItems.OptionsBehavior.ResizeNodes = false;
            this.treeListItems.OptionsMenu.EnableColumnMenu = false;
            this.treeListItems.OptionsMenu.EnableFooterMenu = false;
            this.treeListItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListItems.OptionsView.ShowColumns = false;
            this.treeListItems.OptionsView.ShowHorzLines = false;
            this.treeListItems.OptionsView.ShowIndicator = false;
            this.treeListItems.OptionsView.ShowVertLines = false;
            this.treeListItems.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.treeListItems.Size = new System.Drawing.Size(444, 395);
            this.treeListItems.TabIndex = 4;
            this.treeListItems.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            // 
            // treeColumnLabel
            // 
            this.treeColumnLabel.Caption = "Label";
            this.treeColumnLabel.FieldName = "Label";
            this.treeColumnLabel.MinWidth = 27;
            this.treeColumnLabel.Name = "treeColumnLabel";
            this.treeColumnLabel.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeColumnLabel.Visible = true;
            this.treeColumnLabel.VisibleIndex = 0;
            this.treeColumnLabel.Width = 139;
            // 
            // treeColumnItem
            // 
            this.treeColumnItem.Caption = "Item Reference";
            this.treeColumnItem.FieldName = "Item Reference";
            this.treeColumnItem.Name = "treeColumnItem";
            this.treeColumnItem.OptionsColumn.AllowEdit = false;
            this.treeColumnItem.OptionsColumn.AllowFocus = false;
            this.treeColumnItem.OptionsColumn.AllowMove = false;
            this.treeColumnItem.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeColumnItem.OptionsColumn.AllowSize = false;
            this.treeColumnItem.OptionsColumn.AllowSort = false;
            this.treeColumnItem.OptionsColumn.ReadOnly = true;
            this.treeColumnItem.OptionsColumn.ShowInCustomizationForm = false;
            this.treeColumnItem.Width = 277;
            // 
            // treeColumnOID
            // 
            this.treeColumnOID.Caption = "OID";
            this.treeColumnOID.FieldName = "OID";
            this.treeColumnOID.Name = "treeColumnOID";
            // 
            // LookupListFilterTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListItems);
            this.Name = "LookupListFilterTreeControl";
            this.Size = new System.Drawing.Size(444, 395);
            ((System.ComponentModel.ISupportInitialize)(this.treeListItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeListItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColumnLabel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColumnItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColumnOID;
    }
}
