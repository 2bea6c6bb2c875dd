namespace HomeBase.UI.EditControls
{
    partial class LookupListItemEditor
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.warnPanelLabel = new HomeBase.UI.EditControls.WarningPanel();
            this.editListItemLabel = new DevExpress.XtraEditors.TextEdit();
            this.warningPanelMapping = new HomeBase.UI.EditControls.WarningPanel();
            this.lookupListItemEdit1 = new HomeBase.UI.EditControls.LookupListItemDropDownEdit();
            this.btnListItemRevert = new DevExpress.XtraEditors.SimpleButton();
            this.btnListItemApply = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editListItemLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.warnPanelLabel);
            this.layoutControl1.Controls.Add(this.warningPanelMapping);
            this.layoutControl1.Controls.Add(this.btnListItemRevert);
            this.layoutControl1.Controls.Add(this.btnListItemApply);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.AllowItemSkining = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(357, 163);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // warnPanelLabel
            // 
            this.warnPanelLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.warnPanelLabel.Appearance.Options.UseBackColor = true;
            this.warnPanelLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.warnPanelLabel.CurrentControl = this.editListItemLabel;
            this.warnPanelLabel.CurrentErrorLevel = global::HomeBase.UI.EditControls.WarningPanel.ErrorLevels.NoError;
            this.warnPanelLabel.CurrentImage = global::HomeBase.UI.EditControls.WarningPanel.PanelImages.None;
            this.warnPanelLabel.DataTypeAllowed = global::HomeBase.UI.EditControls.WarningPanel.DataTypes.Any;
            this.warnPanelLabel.DataTypeCheckErrorLevel = global::HomeBase.UI.EditControls.WarningPanel.ErrorLevels.Error;
            this.warnPanelLabel.DataTypeErrorMsg = global::HomeBase.ResourceFiles.ErrorMessages.WarningPanel_DoesNotMatchType;
            this.warnPanelLabel.IgnoreValidationCheckUntilEdit = false;
            this.warnPanelLabel.Location = new System.Drawing.Point(6, 31);
            this.warnPanelLabel.MinimumSize = new System.Drawing.Size(50, 20);
            this.warnPanelLabel.Name = "warnPanelLabel";
            this.warnPanelLabel.Size = new System.Drawing.Size(346, 20);
            this.warnPanelLabel.TabIndex = 21;
            // 
            // editListItemLabel
            // 
            this.editListItemLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editListItemLabel.Location = new System.Drawing.Point(0, 0);
            this.editListItemLabel.Name = "editListItemLabel";
            this.editListItemLabel.Size = new System.Drawing.Size(346, 20);
            this.editListItemLabel.TabIndex = 16;
            this.editListItemLabel.EditValueChanged += new System.EventHandler(this.editListItemLabel_EditValueChanged);
            // 
            // warningPanelMapping
            // 
            this.warningPanelMapping.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.warningPanelMapping.Appearance.Options.UseBackColor = true;
            this.warningPanelMapping.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.warningPanelMapping.CurrentControl = this.lookupListItemEdit1;
            this.warningPanelMapping.CurrentErrorLevel = global::HomeBase.UI.EditControls.WarningPanel.ErrorLevels.NoError;
            this.warningPanelMapping.CurrentImage = global::HomeBase.UI.EditControls.WarningPanel.PanelImages.None;
            this.warningPanelMapping.DataTypeAllowed = global::HomeBase.UI.EditControls.WarningPanel.DataTypes.Any;
            this.warningPanelMapping.DataTypeCheckErrorLevel = global::HomeBase.UI.EditControls.WarningPanel.ErrorLevels.Error;
            this.warningPanelMapping.DataTypeErrorMsg = global::HomeBase.ResourceFiles.ErrorMessages.WarningPanel_DoesNotMatchType;
            this.warningPanelMapping.IgnoreValidationCheckUntilEdit = false;
            this.warningPanelMapping.Location = new System.Drawing.Point(6, 87);
            this.warningPanelMapping.MinimumSize = new System.Drawing.Size(50, 20);
            this.warningPanelMapping.Name = "warningPanelMapping";
            this.warningPanelMapping.Size = new System.Drawing.Size(346, 20);
            this.warningPanelMapping.TabIndex = 2;
            // 
            // lookupListItemEdit1
            // 
            this.lookupListItemEdit1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lookupListItemEdit1.BlankItemText = "<not mapped>";
            this.lookupListItemEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookupListItemEdit1.EditValue = null;
            this.lookupListItemEdit1.FirstItemBlank = true;
            this.lookupListItemEdit1.Location = new System.Drawing.Point(0, 0);
            this.lookupListItemEdit1.Name = "lookupListItemEdit1";
            this.lookupListItemEdit1.ReadOnly = false;
            this.lookupListItemEdit1.ShowUneditedNode = false;
            this.lookupListItemEdit1.Size = new System.Drawing.Size(346, 20);
            this.lookupListItemEdit1.TabIndex = 22;
            this.lookupListItemEdit1.EditValueChanged += new System.EventHandler(this.popeditListItemMapping_EditValueChanged);
            // 
            // btnListItemRevert
            // 
            this.btnListItemRevert.Location = new System.Drawing.Point(288, 118);
            this.btnListItemRevert.Name = "btnListItemRevert";
            this.btnListItemRevert.Size = new System.Drawing.Size(64, 21);
            this.btnListItemRevert.StyleController = this.layoutControl1;
            this.btnListItemRevert.TabIndex = 20;
            this.btnListItemRevert.Text = "Cancel";
            this.btnListItemRevert.Click += new System.EventHandler(this.btnListItemRevert_Click);
            // 
            // btnListItemApply
            // 
            this.btnListItemApply.Location = new System.Drawing.Point(212, 118);
            this.btnListItemApply.Name = "btnListItemApply";
            this.btnListItemApply.Size = new System.Drawing.Size(65, 21);
            this.btnListItemApply.StyleController = this.layoutControl1;
            this.btnListItemApply.TabIndex = 19;
            this.btnListItemApply.Text = "Apply";
            this.btnListItemApply.Click += new System.EventHandler(this.btnListItemApply_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.emptySpaceItem1,
            this.layoutControlItem4,
            this.layoutControlItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(357, 163);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.btnListItemApply;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(206, 112);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(55, 32);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(76, 51);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.btnListItemRevert;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(282, 112);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(55, 32);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(75, 51);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 112);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 32);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 32);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(204, 156);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.warningPanelMapping;
            this.layoutControlItem4.CustomizationFormText = "Mapping:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 56);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(61, 56);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(357, 56);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = global::HomeBase.ResourceFiles.UserInterface.ListItem_Mapping;
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(44, 20);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.warnPanelLabel;
            this.layoutControlItem6.CustomizationFormText = "Label:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 56);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(61, 56);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(357, 56);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = global::HomeBase.ResourceFiles.UserInterface.ListItem_Label;
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(44, 20);
            // 
            // LookupListItemEditor
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layoutControl1);
            this.Name = "LookupListItemEditor";
            this.Size = new System.Drawing.Size(357, 163);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editListItemLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btnListItemRevert;
        private DevExpress.XtraEditors.SimpleButton btnListItemApply;
        private DevExpress.XtraEditors.TextEdit editListItemLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private WarningPanel warningPanelMapping;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private WarningPanel warnPanelLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private LookupListItemDropDownEdit lookupListItemEdit1;

    }// LookupListItemEditor
}// HomeBase.UI.EditControls
