namespace HomeBase.UI.Wants
{
    partial class WantsTabPanel
    {
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private HomeBase.UI.MetaModel.ResultsGrid resultsGrid1;
        private WantsFilterControl wantsFilterControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup resultsGridLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem resultsGridLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup wantsFilterLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem wantsFilterLayoutControl;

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

        private void InitializeComponent()
        {
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.resultsGrid1 = new HomeBase.UI.MetaModel.ResultsGrid();
            this.wantsFilterControl = new WantsFilterControl();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.resultsGridLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.resultsGridLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.wantsFilterLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.wantsFilterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wantsFilterLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wantsFilterLayoutControl)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomizationMenu = false;
            this.mainLayoutControl.Controls.Add(this.resultsGrid1);
            this.mainLayoutControl.Controls.Add(this.wantsFilterControl);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(1139, 837);
            this.mainLayoutControl.TabIndex = 2;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // resultsGrid1
            // 
            this.resultsGrid1.Location = new System.Drawing.Point(9, 161);
            this.resultsGrid1.Name = "resultsGrid1";
            this.resultsGrid1.Size = new System.Drawing.Size(1122, 668);
            this.resultsGrid1.TabIndex = 5;
            this.resultsGrid1.ViewType = HomeBase.UI.MetaModel.ResultsGrid.ViewableTypes.Listing;
            // 
            // wantsFilterControl
            // 
            this.wantsFilterControl.Location = new System.Drawing.Point(9, 27);
            this.wantsFilterControl.Name = "wantsFilterControl";
            this.wantsFilterControl.Padding = new System.Windows.Forms.Padding(1);
            this.wantsFilterControl.Size = new System.Drawing.Size(1122, 99);
            this.wantsFilterControl.TabIndex = 4;
            // 
            // mainLayoutGroup
            // 
            this.mainLayoutGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mainLayoutGroup.AppearanceGroup.Options.UseFont = true;
            this.mainLayoutGroup.CustomizationFormText = "Main Layout Group";
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.resultsGridLayoutGroup,
            this.wantsFilterLayoutGroup});
            this.mainLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutGroup.Name = "mainLayoutGroup";
            this.mainLayoutGroup.Size = new System.Drawing.Size(1139, 837);
            this.mainLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.Text = "mainLayoutGroup";
            this.mainLayoutGroup.TextVisible = false;
            // 
            // resultsGridLayoutGroup
            // 
            this.resultsGridLayoutGroup.CustomizationFormText = "Results Grid Layout";
            this.resultsGridLayoutGroup.ExpandButtonVisible = true;
            this.resultsGridLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.resultsGridLayoutControl});
            this.resultsGridLayoutGroup.Location = new System.Drawing.Point(0, 134);
            this.resultsGridLayoutGroup.Name = "resultsGridLayoutGroup";
            this.resultsGridLayoutGroup.Size = new System.Drawing.Size(1139, 703);
            this.resultsGridLayoutGroup.Text = ResourceFiles.UserInterface.Wants_AllWants;
            // 
            // resultsGridLayoutControl
            // 
            this.resultsGridLayoutControl.Control = this.resultsGrid1;
            this.resultsGridLayoutControl.CustomizationFormText = "Results Grid Layout Control";
            this.resultsGridLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.resultsGridLayoutControl.Name = "resultsGridLayoutControl";
            this.resultsGridLayoutControl.Size = new System.Drawing.Size(1133, 679);
            this.resultsGridLayoutControl.Text = "resultsGridLayoutControl";
            this.resultsGridLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.resultsGridLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.resultsGridLayoutControl.TextToControlDistance = 0;
            this.resultsGridLayoutControl.TextVisible = false;
            // 
            // wantsFilterLayoutGroup
            // 
            this.wantsFilterLayoutGroup.CustomizationFormText = "Filter Layout Group";
            this.wantsFilterLayoutGroup.ExpandButtonVisible = true;
            this.wantsFilterLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.wantsFilterLayoutControl});
            this.wantsFilterLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.wantsFilterLayoutGroup.Name = "wantsFilterLayoutGroup";
            this.wantsFilterLayoutGroup.Size = new System.Drawing.Size(1139, 134);
            this.wantsFilterLayoutGroup.Text = ResourceFiles.UserInterface.ResultsFilter_FilterSearchConditions;
            // 
            // wantsFilterLayoutControl
            // 
            this.wantsFilterLayoutControl.Control = this.wantsFilterControl;
            this.wantsFilterLayoutControl.CustomizationFormText = "Wants Filter Layout Control";
            this.wantsFilterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.wantsFilterLayoutControl.MaxSize = new System.Drawing.Size(0, 110);
            this.wantsFilterLayoutControl.MinSize = new System.Drawing.Size(111, 110);
            this.wantsFilterLayoutControl.Name = "wantsFilterLayoutControl";
            this.wantsFilterLayoutControl.Size = new System.Drawing.Size(1133, 110);
            this.wantsFilterLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.wantsFilterLayoutControl.Text = "wantsFilterLayoutControl";
            this.wantsFilterLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.wantsFilterLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.wantsFilterLayoutControl.TextToControlDistance = 0;
            this.wantsFilterLayoutControl.TextVisible = false;
            // 
            // WantsTabPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "WantsTabPanel";
            this.Size = new System.Drawing.Size(1139, 837);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wantsFilterLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wantsFilterLayoutControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
