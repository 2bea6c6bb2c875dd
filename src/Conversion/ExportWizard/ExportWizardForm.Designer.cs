namespace HomeBase.Conversion.ExportWizard
{
    partial class ExportWizardForm
    {
        private Divelements.WizardFramework.Wizard wizard1;
        private Divelements.WizardFramework.IntroductionPage introductionPage1;
        private Divelements.WizardFramework.FinishPage finishPage1;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.SaveFileDialog saveExportFileDialog;
        private DevExpress.XtraEditors.LabelControl label3;
        private Divelements.WizardFramework.WizardPage progressPage;
        private DevExpress.XtraEditors.ProgressBarControl exportProgressBar;
        private Divelements.WizardFramework.WizardPage allOrSubsetPage;
        private DevExpress.XtraEditors.CheckEdit byCatalogButton;
        private DevExpress.XtraEditors.CheckEdit changesSinceButton;
        private DevExpress.XtraEditors.CheckEdit allButton;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.ListBoxControl catalogListBox;
        private DevExpress.XtraEditors.RadioGroup exportTypeRadioGroup;
        private Divelements.WizardFramework.WizardPage chooseFormatPage;
        private DevExpress.XtraEditors.ListBoxControl formatList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizardForm));
            this.wizard1 = new Divelements.WizardFramework.Wizard();
            this.introductionPage1 = new Divelements.WizardFramework.IntroductionPage();
            this.exportTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.allOrSubsetPage = new Divelements.WizardFramework.WizardPage();
            this.catalogListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.byCatalogButton = new DevExpress.XtraEditors.CheckEdit();
            this.changesSinceButton = new DevExpress.XtraEditors.CheckEdit();
            this.allButton = new DevExpress.XtraEditors.CheckEdit();
            this.chooseFormatPage = new Divelements.WizardFramework.WizardPage();
            this.formatList = new DevExpress.XtraEditors.ListBoxControl();
            this.progressPage = new Divelements.WizardFramework.WizardPage();
            this.exportProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.finishPage1 = new Divelements.WizardFramework.FinishPage();
            this.saveExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.wizard1.SuspendLayout();
            this.introductionPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportTypeRadioGroup.Properties)).BeginInit();
            this.allOrSubsetPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.catalogListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byCatalogButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.changesSinceButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allButton.Properties)).BeginInit();
            this.chooseFormatPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatList)).BeginInit();
            this.progressPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BannerImage = ((System.Drawing.Image)(resources.GetObject("wizard1.BannerImage")));
            this.wizard1.Controls.Add(this.introductionPage1);
            this.wizard1.Controls.Add(this.chooseFormatPage);
            this.wizard1.Controls.Add(this.progressPage);
            this.wizard1.Controls.Add(this.allOrSubsetPage);
            this.wizard1.Controls.Add(this.finishPage1);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.MarginImage = global::HomeBase.Properties.Resources.default_importexport_dialog;
            this.wizard1.Name = "wizard1";
            this.wizard1.OwnerForm = this;
            this.wizard1.Size = new System.Drawing.Size(472, 361);
            this.wizard1.TabIndex = 0;
            this.wizard1.Cancel += new System.EventHandler(this.wizard1_Cancel);
            // 
            // introductionPage1
            // 
            this.introductionPage1.BackColor = System.Drawing.SystemColors.Window;
            this.introductionPage1.Controls.Add(this.exportTypeRadioGroup);
            this.introductionPage1.Controls.Add(this.label1);
            this.introductionPage1.IntroductionText = "";
            this.introductionPage1.Location = new System.Drawing.Point(175, 71);
            this.introductionPage1.Name = "introductionPage1";
            this.introductionPage1.NextPage = this.allOrSubsetPage;
            this.introductionPage1.Size = new System.Drawing.Size(275, 232);
            this.introductionPage1.TabIndex = 1004;
            this.introductionPage1.Text = "Export Wizard";
            // 
            // exportTypeRadioGroup
            // 
            this.exportTypeRadioGroup.Location = new System.Drawing.Point(23, 19);
            this.exportTypeRadioGroup.Name = "exportTypeRadioGroup";
            this.exportTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ExportType.Listings, "Listings"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ExportType.Wants, "Wants"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ExportType.Clients, "Clients"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ExportType.CatalogNames, "Catalog Names"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(HomeBase.Utilities.ExportType.Invoices, "Invoices")});
            this.exportTypeRadioGroup.Size = new System.Drawing.Size(197, 118);
            this.exportTypeRadioGroup.TabIndex = 7;
            this.exportTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnSelectedExportTypeChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "I want to export my:";
            // 
            // allOrSubsetPage
            // 
            this.allOrSubsetPage.Controls.Add(this.catalogListBox);
            this.allOrSubsetPage.Controls.Add(this.dateEdit1);
            this.allOrSubsetPage.Controls.Add(this.byCatalogButton);
            this.allOrSubsetPage.Controls.Add(this.changesSinceButton);
            this.allOrSubsetPage.Controls.Add(this.allButton);
            this.allOrSubsetPage.Description = "";
            this.allOrSubsetPage.Location = new System.Drawing.Point(11, 71);
            this.allOrSubsetPage.Name = "allOrSubsetPage";
            this.allOrSubsetPage.NextPage = this.chooseFormatPage;
            this.allOrSubsetPage.PreviousPage = this.introductionPage1;
            this.allOrSubsetPage.Size = new System.Drawing.Size(450, 232);
            this.allOrSubsetPage.TabIndex = 1009;
            this.allOrSubsetPage.Text = "Choose whether to export all or a subset";
            this.allOrSubsetPage.BeforeDisplay += new System.EventHandler(this.allOrSubsetPage_BeforeDisplay);
            // 
            // catalogListBox
            // 
            this.catalogListBox.Location = new System.Drawing.Point(136, 103);
            this.catalogListBox.Name = "catalogListBox";
            this.catalogListBox.Size = new System.Drawing.Size(168, 69);
            this.catalogListBox.TabIndex = 7;
            this.catalogListBox.SelectedIndexChanged += new System.EventHandler(this.catalogListBox_SelectedIndexChanged);
            // 
            // dateEdit1
            // 
            this.dateEdit1.EditValue = new System.DateTime(2006, 2, 2, 0, 0, 0, 0);
            this.dateEdit1.Location = new System.Drawing.Point(136, 60);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit1.Size = new System.Drawing.Size(168, 20);
            this.dateEdit1.TabIndex = 4;
            this.dateEdit1.EditValueChanged += new System.EventHandler(this.dateEdit1_EditValueChanged);
            // 
            // byCatalogButton
            // 
            this.byCatalogButton.Location = new System.Drawing.Point(32, 95);
            this.byCatalogButton.Name = "byCatalogButton";
            this.byCatalogButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ExportWizard_byCatalogButton_Text;
            this.byCatalogButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.byCatalogButton.Properties.RadioGroupIndex = 1;
            this.byCatalogButton.Size = new System.Drawing.Size(112, 19);
            this.byCatalogButton.TabIndex = 3;
            this.byCatalogButton.TabStop = false;
            this.byCatalogButton.CheckedChanged += new System.EventHandler(this.byCatalogButton_CheckedChanged);
            // 
            // changesSinceButton
            // 
            this.changesSinceButton.Location = new System.Drawing.Point(32, 60);
            this.changesSinceButton.Name = "changesSinceButton";
            this.changesSinceButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ExportWizard_changesSinceButton_Text;
            this.changesSinceButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.changesSinceButton.Properties.RadioGroupIndex = 1;
            this.changesSinceButton.Size = new System.Drawing.Size(104, 19);
            this.changesSinceButton.TabIndex = 1;
            this.changesSinceButton.TabStop = false;
            this.changesSinceButton.CheckedChanged += new System.EventHandler(this.changesSinceButton_CheckedChanged);
            // 
            // allButton
            // 
            this.allButton.EditValue = true;
            this.allButton.Location = new System.Drawing.Point(32, 26);
            this.allButton.Name = "allButton";
            this.allButton.Properties.Caption = HomeBase.ResourceFiles.Localization.ExportWizard_allLabel;
            this.allButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.allButton.Properties.RadioGroupIndex = 1;
            this.allButton.Size = new System.Drawing.Size(104, 19);
            this.allButton.TabIndex = 0;
            this.allButton.CheckedChanged += new System.EventHandler(this.allButton_CheckedChanged);
            // 
            // chooseFormatPage
            // 
            this.chooseFormatPage.Controls.Add(this.formatList);
            this.chooseFormatPage.Description = HomeBase.ResourceFiles.Localization.ExportWizard_SelectExportFormat_Description;
            this.chooseFormatPage.Location = new System.Drawing.Point(11, 71);
            this.chooseFormatPage.Name = "chooseFormatPage";
            this.chooseFormatPage.NextPage = this.progressPage;
            this.chooseFormatPage.PreviousPage = this.allOrSubsetPage;
            this.chooseFormatPage.Size = new System.Drawing.Size(450, 232);
            this.chooseFormatPage.TabIndex = 1014;
            this.chooseFormatPage.Text = "Select Export Format";
            this.chooseFormatPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.chooseFormatPage_BeforeMoveNext);
            this.chooseFormatPage.BeforeDisplay += new System.EventHandler(this.OnBeforeExportFormatDisplay);
            // 
            // formatList
            // 
            this.formatList.Location = new System.Drawing.Point(34, 33);
            this.formatList.Name = "formatList";
            this.formatList.Size = new System.Drawing.Size(293, 122);
            this.formatList.TabIndex = 0;
            this.formatList.SelectedIndexChanged += new System.EventHandler(this.OnFormatListSelectedIndexChanged);
            // 
            // progressPage
            // 
            this.progressPage.Controls.Add(this.exportProgressBar);
            this.progressPage.Controls.Add(this.label3);
            this.progressPage.Description = "";
            this.progressPage.Location = new System.Drawing.Point(11, 71);
            this.progressPage.Name = "progressPage";
            this.progressPage.NextPage = this.finishPage1;
            this.progressPage.PreviousPage = this.chooseFormatPage;
            this.progressPage.Size = new System.Drawing.Size(450, 232);
            this.progressPage.TabIndex = 1007;
            this.progressPage.Text = "Progress of Export";
            this.progressPage.BeforeDisplay += new System.EventHandler(this.progressPage_BeforeDisplay);
            // 
            // exportProgressBar
            // 
            this.exportProgressBar.Location = new System.Drawing.Point(56, 60);
            this.exportProgressBar.Name = "exportProgressBar";
            this.exportProgressBar.Size = new System.Drawing.Size(320, 18);
            this.exportProgressBar.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Exporting...";
            // 
            // finishPage1
            // 
            this.finishPage1.AllowCancel = false;
            this.finishPage1.AllowMovePrevious = false;
            this.finishPage1.BackColor = System.Drawing.SystemColors.Window;
            this.finishPage1.FinishText = HomeBase.ResourceFiles.Localization.YourDataHasBeenExported;
            this.finishPage1.Location = new System.Drawing.Point(175, 71);
            this.finishPage1.Name = "finishPage1";
            this.finishPage1.PreviousPage = this.progressPage;
            this.finishPage1.Size = new System.Drawing.Size(275, 220);
            this.finishPage1.TabIndex = 1006;
            this.finishPage1.Text = "Success!";
            // 
            // saveExportFileDialog
            // 
            this.saveExportFileDialog.Filter = HomeBase.ResourceFiles.Localization.ExportWizard_FileFormatFilter_AllFiles;
            // 
            // ExportWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(472, 361);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(462, 377);
            this.Name = "ExportWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Wizard";
            this.wizard1.ResumeLayout(false);
            this.introductionPage1.ResumeLayout(false);
            this.introductionPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportTypeRadioGroup.Properties)).EndInit();
            this.allOrSubsetPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.catalogListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byCatalogButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.changesSinceButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allButton.Properties)).EndInit();
            this.chooseFormatPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatList)).EndInit();
            this.progressPage.ResumeLayout(false);
            this.progressPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
