using System;
using System.Collections.Generic;

namespace HomeBase.UI.LookupLists {
    partial class LookupListMappingControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            mapAttributesGridControl = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            customBookAttributes = new DevExpress.XtraGrid.Columns.GridColumn();
            customAttributeTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            soltebexSearchAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            belravelMappedAttributeDropDown = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mapAttributesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(customAttributeTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(belravelMappedAttributeDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(mapAttributesGridControl);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(578, 296);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Signature Attributes";
            // 
            // mapAttributesGridControl
            // 
            mapAttributesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mapAttributesGridControl.Location = new System.Drawing.Point(2, 20);
            mapAttributesGridControl.MainView = gridView1;
            mapAttributesGridControl.Name = "mapAttributesGridControl";
            mapAttributesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            customAttributeTextEdit,
            belravelMappedAttributeDropDown});
            mapAttributesGridControl.Size = new System.Drawing.Size(574, 274);
            mapAttributesGridControl.TabIndex = 0;
            mapAttributesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1,
            gridView2});
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            customBookAttributes,
            soltebexSearchAttribute});
            gridView1.GridControl = mapAttributesGridControl;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridView1.CustomRowFilter += OnCustomRowFilter;
            // 
            // customBookAttributes
            // 
            customBookAttributes.Caption = "Your Custom Book Attributes";
            customBookAttributes.ColumnEdit = customAttributeTextEdit;
            customBookAttributes.FieldName = "CustomText";
            customBookAttributes.Name = "customBookAttributes";
            customBookAttributes.OptionsColumn.AllowEdit = false;
            customBookAttributes.OptionsColumn.AllowMove = false;
            customBookAttributes.OptionsColumn.ReadOnly = true;
            customBookAttributes.Visible = true;
            customBookAttributes.VisibleIndex = 0;
            // 
            // customAttributeTextEdit
            // 
            customAttributeTextEdit.AutoHeight = false;
            customAttributeTextEdit.Name = "customAttributeTextEdit";
            customAttributeTextEdit.ReadOnly = true;
            // 
            // soltebexSearchAttribute
            // 
            soltebexSearchAttribute.Caption = "Select an SolteBex Search Attribute";
            soltebexSearchAttribute.ColumnEdit = belravelMappedAttributeDropDown;
            soltebexSearchAttribute.FieldName = "MappedBelravelAttribute";
            soltebexSearchAttribute.Name = "soltebexSearchAttribute";
            soltebexSearchAttribute.Visible = true;
            soltebexSearchAttribute.VisibleIndex = 1;
            // 
            // belravelMappedAttributeDropDown
            // 
            belravelMappedAttributeDropDown.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            belravelMappedAttributeDropDown.AutoHeight = false;
            belravelMappedAttributeDropDown.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            belravelMappedAttributeDropDown.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Label", "Label", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            belravelMappedAttributeDropDown.DisplayMember = "Label";
            belravelMappedAttributeDropDown.Name = "belravelMappedAttributeDropDown";
            belravelMappedAttributeDropDown.ShowHeader = false;
            // 
            // gridView2
            // 
            gridView2.GridControl = mapAttributesGridControl;
            gridView2.Name = "gridView2";
            // 
            // LookupListMappingControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "LookupListMappingControl";
            Size = new System.Drawing.Size(578, 296);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(mapAttributesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(customAttributeTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(belravelMappedAttributeDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl mapAttributesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn customBookAttributes;
        private DevExpress.XtraGrid.Columns.GridColumn soltebexSearchAttribute;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit customAttributeTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit belravelMappedAttributeDropDown;
        private List<HomeBase.DomainModel.LookupListItemMapping> _customBookAttributeList;
        private HomeBase.DataModel.Xpo.LookupListType _listType;
    }
}
