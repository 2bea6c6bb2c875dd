namespace HomeBase.UI.Listings {
    partial class ListingsTabPanel {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListingsTabPanel));
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.resultsGridLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.listingsFilterLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.resultsGrid1 = new HomeBase.UI.MetaModel.ResultsGrid();
            this.listingsFilterControl1 = new HomeBase.UI.Listings.ListingsFilterControl();
            this.resultsGridLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.listingsFilterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listingsFilterLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listingsFilterLayoutControl)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomizationMenu = false;
            this.mainLayoutControl.Controls.Add(this.resultsGrid1);
            this.mainLayoutControl.Controls.Add(this.listingsFilterControl1);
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
            this.listingsFilterLayoutGroup});
            this.mainLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutGroup.Name = "mainLayoutGroup";
            this.mainLayoutGroup.Size = new System.Drawing.Size(1196, 886);
            this.mainLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.TextVisible = false;
            // 
            // resultsGridLayoutGroup
            // 
            resources.ApplyResources(this.resultsGridLayoutGroup, "resultsGridLayoutGroup");
            this.resultsGridLayoutGroup.ExpandButtonVisible = true;
            this.resultsGridLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.resultsGridLayoutControl});
            this.resultsGridLayoutGroup.Location = new System.Drawing.Point(0, 165);
            this.resultsGridLayoutGroup.Name = "resultsGridLayoutGroup";
            this.resultsGridLayoutGroup.Size = new System.Drawing.Size(1196, 721);
            this.resultsGridLayoutGroup.Text = global::HomeBase.ResourceFiles.DisplayMessages.Listings_AllListings;
            // 
            // listingsFilterLayoutGroup
            // 
            resources.ApplyResources(this.listingsFilterLayoutGroup, "listingsFilterLayoutGroup");
            this.listingsFilterLayoutGroup.ExpandButtonVisible = true;
            this.listingsFilterLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.listingsFilterLayoutControl});
            this.listingsFilterLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.listingsFilterLayoutGroup.Name = "listingsFilterLayoutGroup";
            this.listingsFilterLayoutGroup.Size = new System.Drawing.Size(1196, 165);
            this.listingsFilterLayoutGroup.Text = global::HomeBase.ResourceFiles.UserInterface.ResultsFilter_FilterSearchConditions;
            // 
            // resultsGrid1
            // 
            resources.ApplyResources(this.resultsGrid1, "resultsGrid1");
            this.resultsGrid1.Name = "resultsGrid1";
            this.resultsGrid1.ViewType = HomeBase.UI.MetaModel.ResultsGrid.ViewableTypes.Listing;
            // 
            // listingsFilterControl1
            // 
            resources.ApplyResources(this.listingsFilterControl1, "listingsFilterControl1");
            this.listingsFilterControl1.Name = "listingsFilterControl1";
            // 
            // resultsGridLayoutControl
            // 
            this.resultsGridLayoutControl.Control = this.resultsGrid1;
            resources.ApplyResources(this.resultsGridLayoutControl, "resultsGridLayoutControl");
            this.resultsGridLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.resultsGridLayoutControl.Name = "resultsGridLayoutControl";
            this.resultsGridLayoutControl.Size = new System.Drawing.Size(1190, 697);
            this.resultsGridLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.resultsGridLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.resultsGridLayoutControl.TextToControlDistance = 0;
            this.resultsGridLayoutControl.TextVisible = false;
            // 
            // listingsFilterLayoutControl
            // 
            this.listingsFilterLayoutControl.Control = this.listingsFilterControl1;
            resources.ApplyResources(this.listingsFilterLayoutControl, "listingsFilterLayoutControl");
            this.listingsFilterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.listingsFilterLayoutControl.MaxSize = new System.Drawing.Size(0, 141);
            this.listingsFilterLayoutControl.MinSize = new System.Drawing.Size(111, 141);
            this.listingsFilterLayoutControl.Name = "listingsFilterLayoutControl";
            this.listingsFilterLayoutControl.Size = new System.Drawing.Size(1190, 141);
            this.listingsFilterLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.listingsFilterLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.listingsFilterLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.listingsFilterLayoutControl.TextToControlDistance = 0;
            this.listingsFilterLayoutControl.TextVisible = false;
            // 
            // ListingsTabPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ListingsTabPanel";
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listingsFilterLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listingsFilterLayoutControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private HomeBase.UI.MetaModel.ResultsGrid resultsGrid1;
        private ListingsFilterControl listingsFilterControl1;
        private DevExpress.XtraLayout.LayoutControlItem listingsFilterLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem resultsGridLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup resultsGridLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup listingsFilterLayoutGroup;
    }
}
