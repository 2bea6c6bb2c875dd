namespace HomeBase.UI.Invoices
{
    partial class InvoicesTabPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControlGroup clientsFilterLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem clientsFilterLayoutControl;
        private InvoicesFilterControl invoicesFilterControl;
        private DevExpress.XtraLayout.LayoutControlGroup resultsGridLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem resultsGridLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private HomeBase.UI.MetaModel.ResultsGrid resultsGrid1;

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
            this.resultsGrid1 = new HomeBase.UI.MetaModel.ResultsGrid();
            this.clientsFilterLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.clientsFilterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.invoicesFilterControl = new HomeBase.UI.Invoices.InvoicesFilterControl();
            this.resultsGridLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.resultsGridLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultsGrid1
            // 
            this.resultsGrid1.Location = new System.Drawing.Point(9, 163);
            this.resultsGrid1.Name = "resultsGrid1";
            this.resultsGrid1.Size = new System.Drawing.Size(1118, 695);
            this.resultsGrid1.TabIndex = 5;
            this.resultsGrid1.ViewType = HomeBase.UI.MetaModel.ResultsGrid.ViewableTypes.Customer;
            // 
            // clientsFilterLayoutGroup
            // 
            this.clientsFilterLayoutGroup.CustomizationFormText = "Filter Layout Group";
            this.clientsFilterLayoutGroup.ExpandButtonVisible = true;
            this.clientsFilterLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.clientsFilterLayoutControl});
            this.clientsFilterLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.clientsFilterLayoutGroup.Name = "clientsFilterLayoutGroup";
            this.clientsFilterLayoutGroup.Size = new System.Drawing.Size(1135, 136);
            this.clientsFilterLayoutGroup.Text = global::HomeBase.ResourceFiles.UserInterface.ResultsFilter_FilterSearchConditions;
            // 
            // clientsFilterLayoutControl
            // 
            this.clientsFilterLayoutControl.Control = this.invoicesFilterControl;
            this.clientsFilterLayoutControl.CustomizationFormText = "Clients Filter Layout Control";
            this.clientsFilterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.clientsFilterLayoutControl.MaxSize = new System.Drawing.Size(0, 112);
            this.clientsFilterLayoutControl.MinSize = new System.Drawing.Size(111, 112);
            this.clientsFilterLayoutControl.Name = "clientsFilterLayoutControl";
            this.clientsFilterLayoutControl.Size = new System.Drawing.Size(1129, 112);
            this.clientsFilterLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.clientsFilterLayoutControl.Text = "clientsFilterLayoutControl";
            this.clientsFilterLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.clientsFilterLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.clientsFilterLayoutControl.TextToControlDistance = 0;
            this.clientsFilterLayoutControl.TextVisible = false;
            // 
            // invoicesFilterControl
            // 
            this.invoicesFilterControl.Location = new System.Drawing.Point(9, 27);
            this.invoicesFilterControl.Name = "invoicesFilterControl";
            this.invoicesFilterControl.Padding = new System.Windows.Forms.Padding(1);
            this.invoicesFilterControl.Size = new System.Drawing.Size(1118, 101);
            this.invoicesFilterControl.TabIndex = 4;
            // 
            // resultsGridLayoutGroup
            // 
            this.resultsGridLayoutGroup.CustomizationFormText = "Results Grid Layout";
            this.resultsGridLayoutGroup.ExpandButtonVisible = true;
            this.resultsGridLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.resultsGridLayoutControl});
            this.resultsGridLayoutGroup.Location = new System.Drawing.Point(0, 136);
            this.resultsGridLayoutGroup.Name = "resultsGridLayoutGroup";
            this.resultsGridLayoutGroup.Size = new System.Drawing.Size(1135, 730);
            this.resultsGridLayoutGroup.Text = global::HomeBase.ResourceFiles.DisplayMessages.Invoices_AllInvoices;
            // 
            // resultsGridLayoutControl
            // 
            this.resultsGridLayoutControl.Control = this.resultsGrid1;
            this.resultsGridLayoutControl.CustomizationFormText = "Results Grid Layout Control";
            this.resultsGridLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.resultsGridLayoutControl.Name = "resultsGridLayoutControl";
            this.resultsGridLayoutControl.Size = new System.Drawing.Size(1129, 706);
            this.resultsGridLayoutControl.Text = "resultsGridLayoutControl";
            this.resultsGridLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.resultsGridLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.resultsGridLayoutControl.TextToControlDistance = 0;
            this.resultsGridLayoutControl.TextVisible = false;
            // 
            // mainLayoutGroup
            // 
            this.mainLayoutGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mainLayoutGroup.AppearanceGroup.Options.UseFont = true;
            this.mainLayoutGroup.CustomizationFormText = "Main Layout Group";
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.resultsGridLayoutGroup,
            this.clientsFilterLayoutGroup});
            this.mainLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutGroup.Name = "mainLayoutGroup";
            this.mainLayoutGroup.Size = new System.Drawing.Size(1135, 866);
            this.mainLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.Text = "mainLayoutGroup";
            this.mainLayoutGroup.TextVisible = false;
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomizationMenu = false;
            this.mainLayoutControl.Controls.Add(this.resultsGrid1);
            this.mainLayoutControl.Controls.Add(this.invoicesFilterControl);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(1135, 866);
            this.mainLayoutControl.TabIndex = 2;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // InvoicesTabPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "InvoicesTabPanel";
            this.Size = new System.Drawing.Size(1135, 866);
            ((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientsFilterLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGridLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }
}
